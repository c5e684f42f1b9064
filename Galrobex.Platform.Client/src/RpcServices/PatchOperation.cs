/*
 * Protobuf enum with implicit values None=0, Set=1 and Clear=2, so their order matters.
 */
using ProtoBuf;

namespace Galrobex.Platform.RpcServices;

/// <summary>
/// Patch operation.
/// </summary>
[ProtoContract]
public enum PatchOperation
{
	[ProtoEnum]
	None,

	[ProtoEnum]
	Set,

	[ProtoEnum]
	Clear,
}
