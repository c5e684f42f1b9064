/*
 * Pairs a patch operation with a value of type T; both are optional protobuf fields.
 */
namespace Galrobex.Platform.RpcServices;

/// <summary>
/// Definition of a Patch used in JSON Patch Update
/// </summary>
[ProtoContract]
public class Patch<T> {
	[ProtoMember(1)]
	public PatchOperation @Operation { get; set; }

	[ProtoMember(2)]
	public T Value { get; set; }
}
