/*
 * Asks to delete secrets, which are listed by Guid.
 */
using ProtoBuf;

namespace Galrobex.Platform.Secrecy.RpcSecretsService;

#pragma warning disable CS8618 // Non-nullable property must contain a non-null value when exiting constructor. Consider declaring as nullable.
[ProtoContract]
public class DeleteSecretsRequest {
	public DeleteSecretsRequest() { }

	/// <summary>
	/// This is a list, not a set, so nothing here stops the same Guid from appearing twice or the
	/// list from being empty.
	/// </summary>
	[ProtoMember (1, IsRequired = true)]
	public required IList<Guid> SecretIds { get; set; }
}
#pragma warning restore CS8618 // Non-nullable property must contain a non-null value when exiting constructor. Consider declaring as nullable.
