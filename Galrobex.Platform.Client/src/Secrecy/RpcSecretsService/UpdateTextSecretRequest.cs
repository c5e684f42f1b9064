/*
 * Asks to change an existing secret, which is named by its public Guid. The token and description
 * are always sent, and the value only when given.
 */
using ProtoBuf;

namespace Galrobex.Platform.Secrecy.RpcSecretsService;

#pragma warning disable CS8618 // Non-nullable property must contain a non-null value when exiting constructor. Consider declaring as nullable.
[ProtoContract]
public class UpdateTextSecretRequest {

	public UpdateTextSecretRequest() { }

	[ProtoMember (1, IsRequired = true)]
	public required Guid SecretPublicId { get; set; }

	[ProtoMember (2, IsRequired = true)]
	public required string Token { get; set; }

	[ProtoMember (3, IsRequired = true)]
	public required string Description { get; set; }

	/// <summary>
	/// When this is null, nothing is written for field 4, so the message carries no new value.
	/// </summary>
	[ProtoMember (4, IsRequired = false)]
	public string? SecretValue { get; set; }

}
#pragma warning restore CS8618 // Non-nullable property must contain a non-null value when exiting constructor. Consider declaring as nullable.
