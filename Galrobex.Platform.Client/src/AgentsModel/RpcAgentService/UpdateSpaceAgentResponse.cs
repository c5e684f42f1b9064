/*
 * Empty protobuf response; the reply carries no data.
 */
using ProtoBuf;

namespace Galrobex.Platform.AgentsModel.RpcAgentService;

[ProtoContract]
public class UpdateSpaceAgentResponse {
}
