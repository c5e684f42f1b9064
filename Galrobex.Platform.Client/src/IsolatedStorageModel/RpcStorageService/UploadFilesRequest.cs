/*
 * Protobuf upload message carrying a file id, an optional file name, a byte chunk, the total file
 * size and the bytes still to come.
 */
using ProtoBuf;

namespace Galrobex.Platform.IsolatedStorageModel.RpcStorageService;

[ProtoContract]
public class UploadFilesRequest
{
	[ProtoMember(1, IsRequired = true)]
	public required string FileId { get; set; }

	[ProtoMember(2, IsRequired = false)]
	public string? FileName { get; set; }

	[ProtoMember(3, IsRequired = true)]
	public required byte[] Content { get; set; }

	[ProtoMember(4)]
	public long FileSize { get; set; }

	[ProtoMember(5)]
	public long BytesRemaining { get; set; }
}
