namespace Galrobex.Platform.Eventing.RpcRegisteredEventsService;

/// <summary>
/// Represents a response to the <see cref="IRegisteredEventsService.DeleteEventsAsync"/> method.
/// </summary>
[ProtoContract]
public class DeleteEventsResponse
{
}
