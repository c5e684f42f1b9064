using ProtoBuf;

namespace Galrobex.Platform.AgentsModel.RpcAgentService;

/// <summary>
/// RPC client-to-server request to delete agents.
/// </summary>
[ProtoContract]
public class DeleteAgentsRequest {
  /// <summary>
  /// The agents to delete, identified by organization agent public id.
  /// </summary>
  [ProtoMember(1, IsRequired = true)]
  public required HashSet<Guid> AgentPublicIds { get; set; }
}
