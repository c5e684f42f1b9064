/*
 * Asks to add a text secret to a space, which is named by its public Guid. It carries the token,
 * description and value, and each is required both by protobuf-net and by the C# required
 * modifier.
 */
using ProtoBuf;
using Galrobex.Platform.Secrecy.CollectionMessages;

namespace Galrobex.Platform.Secrecy.RpcSecretsService;

#pragma warning disable CS8618 // Non-nullable property must contain a non-null value when exiting constructor. Consider declaring as nullable.
[ProtoContract]
public class AddTextSecretToSpaceRequest {

	public AddTextSecretToSpaceRequest() { }

	/// <summary>
	/// Field numbers 1 to 4 are the wire contract, and renumbering them breaks peers that still use
	/// the old numbers.
	/// </summary>
	[ProtoMember (1, IsRequired = true)]
	public required Guid SpacePublicId { get; set; }

	[ProtoMember (2, IsRequired = true)]
	public required string Token { get; set; }

	[ProtoMember (3, IsRequired = true)]
	public required string Description { get; set; }

	[ProtoMember (4, IsRequired = true)]
	public required string SecretValue { get; set; }

}
#pragma warning restore CS8618 // Non-nullable property must contain a non-null value when exiting constructor. Consider declaring as nullable.
