namespace Galrobex.Platform.Eventing.RpcRegisteredEventsService;

/// <summary>
/// Represents a response to the <see cref="IRegisteredEventsService.RegenerateAccessKeyAsync"/> method.
/// </summary>
[ProtoContract]
public class RegenerateAccessKeyResponse
{
  /// <summary>
  /// Gets the event's public id.
  /// </summary>
  [ProtoMember(1, IsRequired = true)]
  public required Guid RegisteredEventPublicId { get; set; }

  /// <summary>
  /// Gets the new access key.
  /// </summary>
  [ProtoMember(2, IsRequired = true)]
  public Guid AccessKey { get; set; }
}
