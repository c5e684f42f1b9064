/*
 * Protobuf request to create a directory with the given name under a parent directory, given by
 * its relative path within a space.
 */
using ProtoBuf;
using System;

namespace Galrobex.Platform.IsolatedStorageModel.RpcStorageService;

[ProtoContract]
public class CreateDirectoryRequest
{
	[ProtoMember(1, IsRequired = true)]
	public required Guid SpacePublicId { get; set; }

	[ProtoMember(2, IsRequired = true)]
	public required string DirectoryName { get; set; }

	[ProtoMember(3, IsRequired = true)]
	public required string ParentDirectoryRelativePath { get; set; }
}
