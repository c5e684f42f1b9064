/*
 * Maps one row linking an API call id to a tool method id, and both ids must be set at
 * construction. ApiCallId is declared the primary key with auto-increment off, so the caller
 * supplies it.
 */
using System.ComponentModel.DataAnnotations;
using Calcium;

namespace Galrobex.Platform.Entities;

/// <summary>
/// Represents an entry in the <c>[Bpm.Tooling].[ApiCallToToolMethod]</c> table.
/// </summary>
[PrimaryKey(nameof(ApiCallId), AutoIncrement = false)]
[TableName(Table)]
[global::ProtoBuf.ProtoContract]
public class ApiCallToToolMethod : IUnsetPrimaryKeyAware
{
	/// <summary>
	/// The name of the table that the entity maps to.
	/// </summary>
 	public const string Table = "[Bpm.Tooling].[ApiCallToToolMethod]";

	/// <summary>
	/// The <c>ApiCallId</c> property represents the backing field at the storage layer.<br />
	/// Generated based on the column named <c>[ApiCallId]</c>.
	/// </summary>
 	[Required]
 	[global::ProtoBuf.ProtoMember(348756094)]
	public required long ApiCallId { get; set; }

	/// <summary>
	/// The <c>ToolMethodId</c> property represents the backing field at the storage layer.<br />
	/// Generated based on the column named <c>[ToolMethodId]</c>.
	/// </summary>
 	[Required]
 	[global::ProtoBuf.ProtoMember(90162515)]
	public required long ToolMethodId { get; set; }

	/// <summary>
	/// Returns true only while ApiCallId is 0, the default for long; ToolMethodId plays no part in
	/// the check.
	/// </summary>
	public bool HasUnsetPrimaryKey() => ApiCallId == default;
}
