/*
 * Protobuf response that lists, in wire field 1, the ids of the uploaded files.
 */
using ProtoBuf;
using System.Collections.Generic;

namespace Galrobex.Platform.IsolatedStorageModel.RpcStorageService;

[ProtoContract]
public class UploadFilesResponse
{
	[ProtoMember(1, IsRequired = true)]
	public required IList<string> UploadedFileIds { get; set; }
}
