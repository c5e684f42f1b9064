/*
 * Snapshots a RegisteredEventMessage, including both access keys, so its values can be edited and
 * written back through SetState. Id is captured once from the model's PublicId and does not follow
 * later changes to PublicId.
 */
using Galrobex.Shell.SourceGeneration;

namespace Galrobex.Platform.Eventing.CollectionMessages;

/// <summary>
/// Represents state about the underlying <see cref="RegisteredEventMessage"/>.
/// </summary>
public class RegisteredEventMemento : IMemento<RegisteredEventMessage>
{
  #region Public Constructors

  /// <summary>
  /// Initializes a new instance of the <see cref="RegisteredEventMemento"/> class.
  /// </summary>
  /// <param name="model">The message to process.</param>
  /// <exception cref="ArgumentNullException">The <paramref name="model"/> is null.</exception>
  public RegisteredEventMemento(RegisteredEventMessage model)
  {
    // A null model is rejected before any property is read.
    if (model == null)
      throw new ArgumentNullException(nameof(model));

    AccessKey1 = model.AccessKey1;
    AccessKey2 = model.AccessKey2;
    EventName = model.EventName;
    PublicId = model.PublicId;
    // Id is read-only, so writing back a different PublicId later leaves it unchanged.
    Id = model.Id;
  }

  #endregion

  #region Public Properties

  /// <summary>
  /// Gets or sets the first access key for the event.
  /// </summary>
  public Guid AccessKey1 { get; set; }

  /// <summary>
  /// Gets or sets the second access key for the event.
  /// </summary>
  public Guid AccessKey2 { get; set; }

  /// <summary>
  /// Gets or sets the name of the event.
  /// </summary>
  public string EventName { get; set; }

  /// <summary>
  /// Gets or sets the public identifier for the event. This is the primary key.
  /// </summary>
  public Guid PublicId { get; set; }

  /// <inheritdoc/>
  public Guid Id { get; }

  #endregion

  #region Public Methods

  /// <summary>
  /// Sets the state of the underlying model.
  /// </summary>
  /// <param name="model">The model to receive this view model's state.</param>
  public virtual void SetState(RegisteredEventMessage model)
  {
    // A null model throws NullReferenceException here; the model's Id follows the PublicId written
    // below.
    model.AccessKey1 = AccessKey1;
    model.AccessKey2 = AccessKey2;
    model.EventName = EventName;
    model.PublicId = PublicId;
  }

  #endregion
}
