using ProtoBuf;

namespace Galrobex.Platform.AgentsModel.RpcAgentService;

/// <summary>
/// RPC server-to-client response message to add an agent to a space.
/// </summary>
[ProtoContract]
public class AddAgentToSpaceResponse {
  /// <summary>
  /// The created space agent.
  /// </summary>
  [ProtoMember(1, IsRequired = true)]
  public required SpaceAgentMessage SpaceAgent { get; set; }
}
