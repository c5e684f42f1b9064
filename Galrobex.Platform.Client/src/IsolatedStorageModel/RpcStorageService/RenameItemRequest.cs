/*
 * Protobuf request to give one item, identified by its id within a space, a new name.
 */
using ProtoBuf;
using System;

namespace Galrobex.Platform.IsolatedStorageModel.RpcStorageService;

[ProtoContract]
public class RenameItemRequest
{
	[ProtoMember(1, IsRequired = true)]
	public required Guid SpacePublicId { get; set; }

	[ProtoMember(2, IsRequired = true)]
	public required string ItemId { get; set; }

	[ProtoMember(3, IsRequired = true)]
	public required string NewName { get; set; }
}
