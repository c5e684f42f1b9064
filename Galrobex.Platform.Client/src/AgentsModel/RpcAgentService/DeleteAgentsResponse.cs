using ProtoBuf;

namespace Galrobex.Platform.AgentsModel.RpcAgentService;

/// <summary>
/// RPC server-to-client response message to delete agents.
/// </summary>
[ProtoContract]
public class DeleteAgentsResponse {
}
