/*
 * Reply to adding a text secret, carrying the stored secret as a SecretMessage with its Id, token,
 * description and creation date.
 */
using ProtoBuf;
using Galrobex.Platform.Secrecy.CollectionMessages;

namespace Galrobex.Platform.Secrecy.RpcSecretsService;

#pragma warning disable CS8618 // Non-nullable property must contain a non-null value when exiting constructor. Consider declaring as nullable.
[ProtoContract]
public class AddTextSecretToSpaceResponse {
	public AddTextSecretToSpaceResponse() { }

	/// <summary>
	/// Only the protobuf IsRequired flag demands this field, because there is no C# required
	/// modifier.
	/// </summary>
	[ProtoMember (1, IsRequired = true)]
	public SecretMessage Secret { get; set; }
}
#pragma warning restore CS8618 // Non-nullable property must contain a non-null value when exiting constructor. Consider declaring as nullable.
