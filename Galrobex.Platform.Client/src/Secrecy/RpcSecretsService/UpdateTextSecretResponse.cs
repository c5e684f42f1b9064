/*
 * Empty reply confirming a text secret update.
 */
using ProtoBuf;

namespace Galrobex.Platform.Secrecy.RpcSecretsService;

[ProtoContract]
public class UpdateTextSecretResponse {
	public UpdateTextSecretResponse() { }
}
