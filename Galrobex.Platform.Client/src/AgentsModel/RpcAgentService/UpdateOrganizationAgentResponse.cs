/*
 * Empty protobuf response; the reply itself carries no fields.
 */
using ProtoBuf;

namespace Galrobex.Platform.AgentsModel.RpcAgentService;

[ProtoContract]
public class UpdateOrganizationAgentResponse {
}
