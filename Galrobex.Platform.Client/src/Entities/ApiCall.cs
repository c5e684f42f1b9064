/*
 * Holds the JSON of one API call with a public Guid, a creation time and a Retain flag. Id is the
 * only key-like column and has no explicit key attribute.
 */
#nullable enable

namespace Galrobex.Platform.Entities;

/// <summary>
/// Table ApiCall [Bpm.Chat].[ApiCall]
/// </summary>
[TableName("[Bpm.Chat].[ApiCall]")]
[ProtoBuf.ProtoContract]
public class ApiCall : IUnsetPrimaryKeyAware
{
	public const string Table = "[Bpm.Chat].[ApiCall]";

	[ProtoBuf.ProtoMember(24467)]
	public long Id { get; set; }

	[ProtoBuf.ProtoMember(23559584)]
	[Required]
	public required string Json { get; set; }

	[ProtoBuf.ProtoMember(52109985)]
	[Required]
	public required Guid PublicId { get; set; }

	[ProtoBuf.ProtoMember(370291947)]
	[Required]
	public required DateTime CreationDate { get; set; }

	[ProtoBuf.ProtoMember(308424703)]
	[Required]
	public required bool Retain { get; set; }

	/// <summary>
	/// An Id of zero means the row has no key yet. Every nonzero value counts as set.
	/// </summary>
	public bool HasUnsetPrimaryKey() => Id == 0;
}
