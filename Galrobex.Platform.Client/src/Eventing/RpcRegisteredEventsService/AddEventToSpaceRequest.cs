namespace Galrobex.Platform.Eventing.RpcRegisteredEventsService;

/// <summary>
/// Represents a request to the <see cref="IRegisteredEventsService.AddEventToSpaceAsync"/> method.
/// </summary>
[ProtoContract]
public class AddEventToSpaceRequest
{
  #region Public Properties

  /// <summary>
  /// Gets the public identifier for the space.
  /// </summary>
  [ProtoMember(1, IsRequired = true)]
  public required Guid SpacePublicId { get; set; }

  /// <summary>
  /// Gets the name of the event.
  /// </summary>
  [ProtoMember(2, IsRequired = true)]
  public required string EventName { get; set; }

  #endregion
}
