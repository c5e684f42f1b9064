/*
 * A contract that a tool provider supports. The client fills in none of its fields.
 */
using ProtoBuf;

namespace Galrobex.Platform.Tooling.RpcToolsRegistrationService;

[ProtoContract]
public class ContractMessage
{
}
