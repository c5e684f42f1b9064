/*
 * Snapshots an EventWorkflowMessage so its values can be edited apart from the model and written
 * back. The constructor copies every property, and SetState pushes the copies onto a model. Id is
 * fixed at construction and never updated. Environment is held by reference, so the snapshot and
 * the model share one environment object.
 */
using Galrobex.Shell.SourceGeneration;

namespace Galrobex.Platform.Eventing.CollectionMessages;

/// <summary>
/// Represents state about the underlying <see cref="EventWorkflowMessage"/>.
/// </summary>
public class EventWorkflowMemento : IMemento<EventWorkflowMessage>
{
  #region Public Constructors

  /// <summary>
  /// Initializes a new instance of the <see cref="EventWorkflowMemento"/> class.
  /// </summary>
  /// <param name="model">The message to process.</param>
  /// <exception cref="ArgumentNullException">The <paramref name="model"/> is null.</exception>
  public EventWorkflowMemento(EventWorkflowMessage model)
  {
    // A null model is rejected before any property is read.
    if (model == null)
      throw new ArgumentNullException(nameof(model));

    EventTriggeredWorkflowsPublicId = model.EventTriggeredWorkflowsPublicId;
    Enabled = model.Enabled;
    WorkflowTitle = model.WorkflowTitle;
    Instructions = model.Instructions;
    WorkflowRunCount = model.WorkflowRunCount;
    WorkflowCreationDate = model.WorkflowCreationDate;
    EventDefinitionPublicId = model.EventDefinitionPublicId;
    // This copies the reference, not the object; changes to the environment's Tools or Plugins
    // lists show in both the model and this memento.
    Environment = model.Environment;
    // Id equals EventTriggeredWorkflowsPublicId at this moment; setting
    // EventTriggeredWorkflowsPublicId later leaves Id at the old value.
    Id = model.Id;
  }

  #endregion

  #region Public Properties

  /// <summary>
  /// Gets or sets the public identifier of the event workflow.
  /// </summary>
  public Guid EventTriggeredWorkflowsPublicId { get; set; }

  /// <summary>
  /// Gets or sets a value indicating whether the workflow is enabled.
  /// </summary>
  public bool Enabled { get; set; }

  /// <summary>
  /// Gets or sets the title of the event workflow.
  /// </summary>
  public string WorkflowTitle { get; set; }

  /// <summary>
  /// Gets or sets the instructions of the event workflow.
  /// </summary>
  public string Instructions { get; set; }

  /// <summary>
  /// Gets or sets the number of times the event workflow has been run.
  /// </summary>
  public int WorkflowRunCount { get; set; }

  /// <summary>
  /// Gets or sets the time the event workflow was created.
  /// </summary>
  public DateTime WorkflowCreationDate { get; set; }

  /// <summary>
  /// Gets or sets the public identifier for the associated event to trigger.
  /// </summary>
  public Guid EventDefinitionPublicId { get; set; }

  /// <summary>
  /// Gets or sets the environment in which the event workflow operates.
  /// </summary>
  public EventWorkflowEnvironmentMessage Environment { get; set; }

  /// <inheritdoc/>
  public Guid Id { get; }

  #endregion

  #region Public Methods

  /// <summary>
  /// Sets the state of the underlying model.
  /// </summary>
  /// <param name="model">The model to receive this view model's state.</param>
  public virtual void SetState(EventWorkflowMessage model)
  {
    // No null check, so a null model throws NullReferenceException here; Id is not written because
    // the message derives it from EventTriggeredWorkflowsPublicId.
    model.EventTriggeredWorkflowsPublicId = EventTriggeredWorkflowsPublicId;
    model.Enabled = Enabled;
    model.WorkflowTitle = WorkflowTitle;
    model.Instructions = Instructions;
    model.WorkflowRunCount = WorkflowRunCount;
    model.WorkflowCreationDate = WorkflowCreationDate;
    model.EventDefinitionPublicId = EventDefinitionPublicId;
    // The model receives the same environment object this memento holds, not a copy.
    model.Environment = Environment;
  }

  #endregion
}
