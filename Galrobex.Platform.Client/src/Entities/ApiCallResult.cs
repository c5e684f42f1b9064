/*
 * Stores the outcome of one API call, keyed by ApiCallId, which the caller supplies. The JSON
 * payload and the error text are both optional, and Error is capped at 500 characters.
 */
#nullable enable

namespace Galrobex.Platform.Entities;

/// <summary>
/// Table ApiCallResult [Bpm.Chat].[ApiCallResult]
/// </summary>
[PrimaryKey("ApiCallId", AutoIncrement = false)]
[TableName("[Bpm.Chat].[ApiCallResult]")]
[ProtoBuf.ProtoContract]
public class ApiCallResult : IUnsetPrimaryKeyAware
{
	public const string Table = "[Bpm.Chat].[ApiCallResult]";

	[ProtoBuf.ProtoIgnore]
	public const int Error_MaxLength = 500;

	[ProtoBuf.ProtoIgnore]
	private string? Error_Field;

	[ProtoBuf.ProtoMember(348756094)]
	[Required]
	public required long ApiCallId { get; set; }

	[ProtoBuf.ProtoMember(23559584)]
	public string? Json { get; set; }

	[MaxLength(500)]
	[ProtoBuf.ProtoMember(188831795)]
	public string? Error
	{
		get => Error_Field;
		// Overlong text is cut, not rejected. A 600-character message keeps its first 500, so
		// MaxLength validation never fails for values set here. Null and short values pass through
		// unchanged.
		set => Error_Field = value is null || value.Length <= Error_MaxLength ? value : value[..Error_MaxLength];
	}

	public bool HasUnsetPrimaryKey() => ApiCallId == 0;
}
