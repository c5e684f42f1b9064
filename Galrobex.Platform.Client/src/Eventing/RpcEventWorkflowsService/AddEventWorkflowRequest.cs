using Galrobex.Platform.Eventing.CollectionMessages;

namespace Galrobex.Platform.Eventing.RpcEventWorkflowsService;

/// <summary>
/// Represents a request to add an event workflow.
/// </summary>
[ProtoContract]
public class AddEventWorkflowRequest
{
  /// <summary>
  /// Gets the public identifier for the associated event to trigger.
  /// </summary>
  [ProtoMember(1, IsRequired = true)]
  public required Guid EventDefinitionPublicId { get; set; }

  /// <summary>
  /// Gets the title of the event workflow.
  /// </summary>
  [ProtoMember(2, IsRequired = true)]
  public required string Title { get; set; }

  /// <summary>
  /// Gets the instructions of the event workflow.
  /// </summary>
  [ProtoMember(3, IsRequired = true)]
  public required string Instructions { get; set; }

  /// <summary>
  /// Gets the environment in which the event workflow operates.
  /// </summary>
  [ProtoMember(4, IsRequired = true)]
  public required EventWorkflowEnvironmentMessage Environment { get; set; }
}
