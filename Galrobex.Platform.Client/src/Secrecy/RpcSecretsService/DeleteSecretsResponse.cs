/*
 * Empty reply confirming that secrets were deleted.
 */
using ProtoBuf;

namespace Galrobex.Platform.Secrecy.RpcSecretsService;

[ProtoContract]
public class DeleteSecretsResponse {
	public DeleteSecretsResponse() { }
}
