/*
 * Links a user to a plugin in one table row that protobuf can serialize, keyed on UserId alone,
 * which the caller supplies.
 */
#nullable enable

namespace Galrobex.Platform.Entities;

/// <summary>
/// Table AIAgentPlugins [Bpm.Chat].[AIAgentPlugins]
/// </summary>
[PrimaryKey(nameof(UserId), AutoIncrement = false)]
[TableName("[Bpm.Chat].[AIAgentPlugins]")]
[ProtoBuf.ProtoContract]
public class AIAgentPlugins : IUnsetPrimaryKeyAware
{
	public const string Table = "[Bpm.Chat].[AIAgentPlugins]";

	[ProtoBuf.ProtoMember(406809920)]
	[Required]
	public required int UserId { get; set; }

	[ProtoBuf.ProtoMember(120116461)]
	[Required]
	public required int PluginId { get; set; }

	/// <summary>
	/// Zero means the caller has not assigned UserId yet.
	/// </summary>
	public bool HasUnsetPrimaryKey() => UserId == 0;
}
