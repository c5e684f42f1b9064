/*
 * Maps one toolset row: an int Id, a required Guid ExternalId and two required long ids, ApiKey1Id
 * and ApiKey2Id. It has no text columns, so no setter caps anything and every property is a plain
 * auto-property. The int Id has the same type as ToolsetId on ToolInToolset.
 */
using System;
using System.ComponentModel.DataAnnotations;
using Calcium;

namespace Galrobex.Platform.Entities;

/// <summary>
/// Represents an entry in the <c>[Bpm.Tooling].[Toolset]</c> table.
/// </summary>
[TableName(Table)]
[global::ProtoBuf.ProtoContract]
public class Toolset : IUnsetPrimaryKeyAware
{
	/// <summary>
	/// The name of the table that the entity maps to.
	/// </summary>
 	public const string Table = "[Bpm.Tooling].[Toolset]";

	/// <summary>
	/// The <c>Id</c> property represents the backing field at the storage layer.<br />
	/// Generated based on the column named <c>[Id]</c>.
	/// </summary>
 	[global::ProtoBuf.ProtoMember(24467)]
	public int Id { get; set; }

	/// <summary>
	/// The <c>ExternalId</c> property represents the backing field at the storage layer.<br />
	/// Generated based on the column named <c>[ExternalId]</c>.
	/// </summary>
 	[Required]
 	[global::ProtoBuf.ProtoMember(302879169)]
	public required Guid ExternalId { get; set; }

	/// <summary>
	/// The <c>ApiKey1Id</c> property represents the backing field at the storage layer.<br />
	/// Generated based on the column named <c>[ApiKey1Id]</c>.
	/// </summary>
 	[Required]
 	[global::ProtoBuf.ProtoMember(44943059)]
	public required long ApiKey1Id { get; set; }

	/// <summary>
	/// The <c>ApiKey2Id</c> property represents the backing field at the storage layer.<br />
	/// Generated based on the column named <c>[ApiKey2Id]</c>.
	/// </summary>
 	[Required]
 	[global::ProtoBuf.ProtoMember(44944020)]
	public required long ApiKey2Id { get; set; }

	/// <summary>
	/// An unsaved toolset has Id 0 and reports true; the Guid and the key ids are never consulted.
	/// </summary>
	public bool HasUnsetPrimaryKey() => Id == default;
}
