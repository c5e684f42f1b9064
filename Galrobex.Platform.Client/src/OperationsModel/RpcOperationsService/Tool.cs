/*
 * Pairs a tool name with a ToolPresence value.
 */
using ProtoBuf;

namespace Galrobex.Platform.OperationsModel.RpcOperationsService;

#pragma warning disable CS8618 // Non-nullable property must contain a non-null value when exiting constructor. Consider declaring as nullable.
[ProtoContract]
public class Tool {
	[ProtoMember (1, IsRequired = true)]
	public required string Name { get; set; }

	/// <summary>
	/// This is not a C# required member, so if it is never set it holds the enum's zero value.
	/// </summary>
	[ProtoMember (2, IsRequired = true)]
	public ToolPresence ToolPresence { get; set; }
}
#pragma warning restore CS8618 // Non-nullable property must contain a non-null value when exiting constructor. Consider declaring as nullable.
