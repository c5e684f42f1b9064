using Galrobex.ComponentModel;
using Galrobex.Platform.EntityModel.DeliveryModel;
using Galrobex.Platform.Security.PermissionsModel;
using Galrobex.Shell.SourceGeneration;
using ProtoBuf;

namespace Galrobex.Platform.InvitationsModel.CollectionMessages;

/// <summary>
/// A message that represents a space invitation.
/// </summary>
[ProtoContract]
[GenerateViewModel(
  ViewModelNamespace = "Galrobex.Platform.UI",
  BaseClass = "Galrobex.Platform.UI.ValidatingVMBase",
  BackingType = $"{nameof(Galrobex)}.{nameof(Platform)}.{nameof(InvitationsModel)}.{nameof(CollectionMessages)}.{mementoName}",
  Name = "SpaceInvitationVM"
)]
[GenerateMemento(
  Name = mementoName
)]
public class SpaceInvitationMessage : IEntity<Guid>, IIdProvider<Guid>
{
  #region Private Constants

  /// <summary>
  /// The name of the memento.
  /// </summary>
  private const string mementoName = "SpaceInvitationMemento";

  #endregion

  #region Public Properties

  /// <summary>
  /// Gets or sets the public identifier of the invitation.
  /// </summary>
  [ProtoMember(1, IsRequired = true)]
  public required Guid InvitationPublicId { get; set; }

  /// <summary>
  /// Gets or sets the creation date of the invitation.
  /// </summary>
  [ProtoMember(2, IsRequired = true)]
  public required DateTime CreationDate { get; set; }

  /// <summary>
  /// Gets or sets the message accompanying the invitation.
  /// </summary>
  [ProtoMember(3, IsRequired = false)]
  public string? InvitationMessage { get; set; }

  /// <summary>
  /// Gets or sets the public identifier of the user who sent the invitation.
  /// </summary>
  [ProtoMember(4, IsRequired = true)]
  public required Guid InvitedByUserPublicId { get; set; }

  /// <summary>
  /// Gets or sets the username of the user who sent the invitation.
  /// </summary>
  [ProtoMember(5, IsRequired = true)]
  public required string InvitedByUsername { get; set; }

  /// <summary>
  /// Gets or sets the name of the space to which the invitation is being sent.
  /// </summary>
  [ProtoMember(6, IsRequired = true)]
  public required string SpaceName { get; set; }

  /// <summary>
  /// Gets or sets the public identifier of the space to which the invitation is being sent.
  /// </summary>
  [ProtoMember(7, IsRequired = true)]
  public required Guid SpacePublicId { get; set; }

  /// <summary>
  /// Gets or sets the role of the invitation to be assigned to the user.
  /// </summary>
  [ProtoMember(8, IsRequired = true)]
  public required InvitationSpaceRoleId InvitationSpaceRoleId { get; set; }

  #endregion

  #region Explicit Interface Properties

  /// <summary>
  /// Gets the identifier.
  /// </summary>
  [ProtoIgnore]
  Guid IIdProvider<Guid>.Id => InvitationPublicId;

  #endregion
}
