namespace Galrobex.Platform.Eventing.RpcRegisteredEventsService;

/// <summary>
/// Represents a request to update an existing event.
/// </summary>
[ProtoContract]
public class UpdateEventRequest
{
  #region Public Properties

  /// <summary>
  /// Gets the id of the registered event to update.
  /// </summary>
  [ProtoMember(1, IsRequired = true)]
  public required Guid RegisteredEventPublicId { get; set; }

  /// <summary>
  /// Gets the name of the event.
  /// </summary>
  [ProtoMember(2, IsRequired = true)]
  public required string EventName { get; set; }

  #endregion
}
