/*
 * Assigns one chat environment to a workflow activity definition. The row is keyed by the
 * caller-supplied WFActivityDefinitionId, and ChatEnvironmentId matches the long
 * ChatEnvironment.Id.
 */
#nullable enable

namespace Galrobex.Platform.Entities;

/// <summary>
/// Table ChatEnvironmentForWFActivityDefinition [Bpm.Chat].[ChatEnvironmentForWFActivityDefinition]
/// </summary>
[PrimaryKey(nameof(WFActivityDefinitionId), AutoIncrement = false)]
[TableName("[Bpm.Chat].[ChatEnvironmentForWFActivityDefinition]")]
[ProtoBuf.ProtoContract]
public class ChatEnvironmentForWFActivityDefinition : IUnsetPrimaryKeyAware
{
	public const string Table = "[Bpm.Chat].[ChatEnvironmentForWFActivityDefinition]";

	[ProtoBuf.ProtoMember(218162374)]
	[Required]
	public required int WFActivityDefinitionId { get; set; }

	[ProtoBuf.ProtoMember(74538694)]
	[Required]
	public required long ChatEnvironmentId { get; set; }

	/// <summary>
	/// Zero means the definition id has not been set, whatever ChatEnvironmentId holds.
	/// </summary>
	public bool HasUnsetPrimaryKey() => WFActivityDefinitionId == 0;
}
