using Galrobex.ComponentModel;
using Galrobex.Platform.EntityModel.DeliveryModel;
using Galrobex.Shell.SourceGeneration;
using ProtoBuf;

namespace Galrobex.Platform.Eventing.CollectionMessages;

/// <summary>
/// Represents a registered event.
/// </summary>
[ProtoContract]
[GenerateViewModel(
  ViewModelNamespace = "Galrobex.Platform.UI",
  BaseClass = "Galrobex.Platform.UI.ValidatingVMBase",
  BackingType = $"{nameof(Galrobex)}.{nameof(Platform)}.{nameof(Eventing)}.{nameof(CollectionMessages)}.{mementoName}",
  Name = "RegisteredEventVM"
)]
[GenerateMemento(
  Name = mementoName
)]
public class RegisteredEventMessage : IEntity<Guid>, IIdProvider<Guid>
{
  #region Private Constants

  /// <summary>
  /// The name of the memento.
  /// </summary>
  private const string mementoName = "RegisteredEventMemento";

  #endregion

  #region Public Properties

  /// <summary>
  /// Gets or sets the first access key for the event.
  /// </summary>
  [ProtoMember(1, IsRequired = true)]
  public required Guid AccessKey1 { get; set; }

  /// <summary>
  /// Gets or sets the second access key for the event.
  /// </summary>
  [ProtoMember(2, IsRequired = true)]
  public required Guid AccessKey2 { get; set; }

  /// <summary>
  /// Gets or sets the name of the event.
  /// </summary>
  [ProtoMember(3, IsRequired = true)]
  public required string EventName { get; set; }

  /// <summary>
  /// Gets or sets the public identifier for the event. This is the primary key.
  /// </summary>
  [ProtoMember(4, IsRequired = true)]
  public required Guid PublicId { get; set; }

  #endregion

  #region Interface Properties

  /// <summary>
  /// Gets the identifier.
  /// </summary>
  [ProtoIgnore]
  public Guid Id => PublicId;
  #endregion
}
