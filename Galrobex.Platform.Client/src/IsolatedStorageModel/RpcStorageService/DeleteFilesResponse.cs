/*
 * Protobuf response that lists, in wire field 1, the ids of the items that were deleted.
 */
using ProtoBuf;
using System.Collections.Generic;

namespace Galrobex.Platform.IsolatedStorageModel.RpcStorageService;

[ProtoContract]
public class DeleteFilesResponse
{
	[ProtoMember(1, IsRequired = true)]
	public required List<string> DeletedItemIds { get; set; }
}
