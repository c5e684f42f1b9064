namespace Galrobex.Platform.Eventing.RpcEventWorkflowsService;

/// <summary>
/// Represents a response to the <see cref="IEventWorkflowsService.DeleteEventWorkflowsAsync"/> method.
/// </summary>
[ProtoContract]
public class DeleteEventWorkflowsResponse
{
}
