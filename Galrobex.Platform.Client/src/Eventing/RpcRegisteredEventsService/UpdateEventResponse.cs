namespace Galrobex.Platform.Eventing.RpcRegisteredEventsService;

/// <summary>
/// Represents a response to the <see cref="IRegisteredEventsService.UpdateEventAsync"/> method.
/// </summary>
[ProtoContract]
public class UpdateEventResponse
{
}
