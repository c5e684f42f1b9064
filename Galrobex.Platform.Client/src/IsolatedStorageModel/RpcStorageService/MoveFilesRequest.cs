/*
 * Protobuf request to move a set of item ids within a space into the directory at the given
 * relative path.
 */
using ProtoBuf;
using System;
using System.Collections.Generic;

namespace Galrobex.Platform.IsolatedStorageModel.RpcStorageService;

[ProtoContract]
public class MoveFilesRequest
{
	[ProtoMember(1, IsRequired = true)]
	public required Guid SpacePublicId { get; set; }

	[ProtoMember(2, IsRequired = true)]
	public required HashSet<string> ItemIds { get; set; }

	[ProtoMember(3, IsRequired = true)]
	public required string DirectoryRelativePath { get; set; }
}
