using Galrobex.Platform.Eventing.CollectionMessages;

namespace Galrobex.Platform.Eventing.RpcEventWorkflowsService;

/// <summary>
/// Represents a response from the <see cref="IEventWorkflowsService.AddEventWorkflowAsync"/> method.
/// </summary>
[ProtoContract]
public class AddEventWorkflowResponse
{
  /// <summary>
  /// Gets the event workflow that was added.
  /// </summary>
  [ProtoMember(1, IsRequired = true)]
  public required EventWorkflowMessage EventWorkflow { get; set; }
}
