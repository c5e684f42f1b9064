/*
 * Protobuf request to delete items in a space, naming a set of item ids to include and an optional
 * set of ids to exclude.
 */
using ProtoBuf;
using System;
using System.Collections.Generic;

namespace Galrobex.Platform.IsolatedStorageModel.RpcStorageService;

[ProtoContract]
public class DeleteFilesRequest
{
	[ProtoMember(1, IsRequired = true)]
	public required Guid SpacePublicId { get; set; }

	[ProtoMember(2, IsRequired = true)]
	public required HashSet<string> IncludeItemIds { get; set; }

	[ProtoMember(3, IsRequired = false)]
	public required HashSet<string>? ExcludeItemIds { get; set; }
}
