using Galrobex.Platform.Tooling.RpcMessages;

namespace Galrobex.Platform.Eventing.RpcEventWorkflowsService;

/// <summary>
/// Represents a request to update an event workflow.
/// </summary>
[ProtoContract]
public class UpdateEventWorkflowRequest
{
  /// <summary>
  /// Gets the public identifier for the event workflow.
  /// </summary>
  [ProtoMember(1, IsRequired = true)]
  public required Guid EventWorkflowPublicId { get; set; }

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
  /// Gets a value indicating whether the event workflow is enabled.
  /// </summary>
  [ProtoMember(4, IsRequired = true)]
  public required bool Enabled { get; set; }

  /// <summary>
  /// Gets the new enabled states for tools that are changing from the server's known state.
  /// </summary>
  [ProtoMember(5, IsRequired = false)]
  public IList<ToolStateMessage>? ChangedSpaceToolStates { get; set; }
}
