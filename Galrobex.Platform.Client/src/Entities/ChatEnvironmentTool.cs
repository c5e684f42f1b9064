/*
 * Lists the tools of a chat environment through ChatEnvironmentId. Each row holds a required tool
 * name, a lowercase form and a byte presence id. Both names are capped at 256 characters by their
 * setters.
 */
#nullable enable

namespace Galrobex.Platform.Entities;

/// <summary>
/// Table ChatEnvironmentTool [Bpm.Chat].[ChatEnvironmentTool]
/// </summary>
[TableName("[Bpm.Chat].[ChatEnvironmentTool]")]
[ProtoBuf.ProtoContract]
public class ChatEnvironmentTool : IUnsetPrimaryKeyAware
{
	public const string Table = "[Bpm.Chat].[ChatEnvironmentTool]";

	[ProtoBuf.ProtoIgnore]
	public const int ToolName_MaxLength = 256;

	[ProtoBuf.ProtoIgnore]
	private string ToolName_Field = null!;

	[ProtoBuf.ProtoIgnore]
	public const int ToolNameLower_MaxLength = 256;

	[ProtoBuf.ProtoIgnore]
	private string? ToolNameLower_Field;

	[ProtoBuf.ProtoMember(24467)]
	public long Id { get; set; }

	[MaxLength(256)]
	[ProtoBuf.ProtoMember(459090299)]
	[Required]
	public required string ToolName
	{
		get => ToolName_Field;
		// An overlong name is cut rather than rejected: a 300-character name keeps its first 256
		// characters.
		set => ToolName_Field = value is null || value.Length <= ToolName_MaxLength ? value! : value[..ToolName_MaxLength];
	}

	/// <summary>
	/// As a PetaPoco result column, ToolNameLower is read on select, including auto-select, but is
	/// not written on insert or update. Any value set here is not stored through those calls.
	/// </summary>
	[MaxLength(256)]
	[ResultColumn(IncludeInAutoSelect.Yes)]
	[ProtoBuf.ProtoMember(34008490)]
	public string? ToolNameLower
	{
		get => ToolNameLower_Field;
		// Null is allowed here and is kept as null. Longer values are cut the same way as
		// ToolName.
		set => ToolNameLower_Field = value is null || value.Length <= ToolNameLower_MaxLength ? value : value[..ToolNameLower_MaxLength];
	}

	[ProtoBuf.ProtoMember(269800234)]
	[Required]
	public required byte ToolPresenceId { get; set; }

	[ProtoBuf.ProtoMember(74538694)]
	[Required]
	public required long ChatEnvironmentId { get; set; }

	public bool HasUnsetPrimaryKey() => Id == 0;
}
