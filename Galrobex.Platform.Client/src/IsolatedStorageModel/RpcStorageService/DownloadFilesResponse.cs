/*
 * Protobuf response message carrying one byte chunk of a file, together with the file id, the
 * bytes still to come and the file's total size.
 */
using ProtoBuf;

namespace Galrobex.Platform.IsolatedStorageModel.RpcStorageService;

[ProtoContract]
public class DownloadFilesResponse
{
	[ProtoMember(1, IsRequired = true)]
	public required string FileId { get; set; }

	[ProtoMember(2, IsRequired = true)]
	public required byte[] Chunk { get; set; }

	[ProtoMember(3, IsRequired = true)]
	public long BytesRemaining { get; set; }

	[ProtoMember(4, IsRequired = true)]
	public long FileSize { get; set; }
}
