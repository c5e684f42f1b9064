/*
 * Protobuf request to download items from a space, using an optional set of ids to include and an
 * optional set to exclude.
 */
using ProtoBuf;
using System;
using System.Collections.Generic;

namespace Galrobex.Platform.IsolatedStorageModel.RpcStorageService;

[ProtoContract]
public class DownloadFilesRequest
{
	[ProtoMember(1, IsRequired = true)]
	public required Guid SpacePublicId { get; set; }

	[ProtoMember(2, IsRequired = true)]
	public HashSet<string>? IncludeItemIds { get; set; }

	[ProtoMember(3, IsRequired = false)]
	public HashSet<string>? ExcludeItemIds { get; set; }
}
