using Galrobex.ComponentModel;
using Galrobex.Platform.EntityModel.DeliveryModel;
using Galrobex.Shell.SourceGeneration;
using ProtoBuf;

namespace Galrobex.Platform.Eventing.CollectionMessages;

/// <summary>
/// Represents a event triggered workflow.
/// </summary>
[ProtoContract]
[GenerateViewModel(
  ViewModelNamespace = "Galrobex.Platform.UI",
  BaseClass = "Galrobex.Platform.UI.ValidatingVMBase",
  BackingType = $"{nameof(Galrobex)}.{nameof(Platform)}.{nameof(Eventing)}.{nameof(CollectionMessages)}.{mementoName}",
  Name = "EventWorkflowVM"
)]
[GenerateMemento(
  Name = mementoName
)]
public class EventWorkflowMessage : IEntity<Guid>, IIdProvider<Guid>
{
  #region Private Constants

  /// <summary>
  /// The name of the memento.
  /// </summary>
  private const string mementoName = "EventWorkflowMemento";

  #endregion

  #region Public Properties

  /// <summary>
  /// Gets or sets the public identifier of the event workflow.
  /// </summary>
  [ProtoMember(1, IsRequired = true)]
  public required Guid EventTriggeredWorkflowsPublicId { get; set; }

  /// <summary>
  /// Gets or sets a value indicating whether the workflow is enabled.
  /// </summary>
  [ProtoMember(2, IsRequired = true)]
  public required bool Enabled { get; set; }

  /// <summary>
  /// Gets or sets the title of the event workflow.
  /// </summary>
  [ProtoMember(3, IsRequired = true)]
  public required string WorkflowTitle { get; set; }

  /// <summary>
  /// Gets or sets the instructions of the event workflow.
  /// </summary>
  [ProtoMember(4, IsRequired = true)]
  public required string Instructions { get; set; }

  /// <summary>
  /// Gets or sets the number of times the event workflow has been run.
  /// </summary>
  [ProtoMember(5, IsRequired = true)]
  public required int WorkflowRunCount { get; set; }

  /// <summary>
  /// Gets or sets the time the event workflow was created.
  /// </summary>
  [ProtoMember(6, IsRequired = true)]
  public required DateTime WorkflowCreationDate { get; set; }

  /// <summary>
  /// Gets or sets the public identifier for the associated event to trigger.
  /// </summary>
  [ProtoMember(7, IsRequired = true)]
  public required Guid EventDefinitionPublicId { get; set; }

  /// <summary>
  /// Gets or sets the environment in which the event workflow operates.
  /// </summary>
  [ProtoMember(8, IsRequired = true)]
  public required EventWorkflowEnvironmentMessage Environment { get; set; }

  #endregion

  #region Interface Properties

  /// <summary>
  /// Gets the identifier.
  /// </summary>
  [ProtoIgnore]
  public Guid Id => EventTriggeredWorkflowsPublicId;

  #endregion
}
