using Galrobex.Platform.Eventing.CollectionMessages;

namespace Galrobex.Platform.Eventing.RpcEventWorkflowsService;

/// <summary>
/// Represents a response from the <see cref="IEventWorkflowsService.UpdateEventWorkflowAsync"/> method.
/// </summary>
[ProtoContract]
public class UpdateEventWorkflowResponse
{
  /// <summary>
  /// The updated event workflow.
  /// </summary>
  [ProtoMember(1, IsRequired = true)]
  public required EventWorkflowMessage EventWorkflow { get; set; }
}
