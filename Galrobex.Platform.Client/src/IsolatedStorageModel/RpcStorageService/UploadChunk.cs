/*
 * Upload chunk contract that pairs a file id and an optional name with a byte block and a Finished
 * flag.
 */
using ProtoBuf;

namespace Galrobex.Platform.IsolatedStorageModel.RpcStorageService;

[ProtoContract]
public class UploadChunk
{
	[ProtoMember(1, IsRequired = true)]
	public required string FileId { get; set; }

	[ProtoMember(2, IsRequired = false)]
	public string? FileName { get; set; }

	[ProtoMember(3, IsRequired = true)]
	public required byte[] Content { get; set; }

	public required bool Finished { get; set; }
}
