/*
 * Maps one outcome row: a byte Id and a Literal capped at 32 chars by its setter. The key is
 * declared without auto-increment, so the caller supplies Id. HasUnsetPrimaryKey treats Id 0 as
 * unset, so a row with Id 0 always reports unset.
 */
using System.ComponentModel.DataAnnotations;
using Calcium;

namespace Galrobex.Platform.Entities;

/// <summary>
/// Represents an entry in the <c>[Bpm.Tooling].[ToolCallOutcome]</c> table.
/// </summary>
[PrimaryKey(nameof(Id), AutoIncrement = false)]
[TableName(Table)]
[global::ProtoBuf.ProtoContract]
public class ToolCallOutcome : IUnsetPrimaryKeyAware
{
	/// <summary>
	/// The name of the table that the entity maps to.
	/// </summary>
 	public const string Table = "[Bpm.Tooling].[ToolCallOutcome]";

	[global::ProtoBuf.ProtoIgnore]
	public const int Literal_MaxLength = 32;

	/// <summary>
	/// The <c>Id</c> property represents the backing field at the storage layer.<br />
	/// Generated based on the column named <c>[Id]</c>.
	/// </summary>
 	[Required]
 	[global::ProtoBuf.ProtoMember(24467)]
	public required byte Id { get; set; }

	/// <summary>
	/// The <c>Literal</c> property represents the backing field at the storage layer.<br />
	/// Generated based on the column named <c>[Literal]</c>.<br />
	/// <para>Automatically adds truncation to ensure length does not exceed the maximum (<see cref="Literal_MaxLength"/>).</para>
	/// </summary>
 	[MaxLength(32), Required]
 	[global::ProtoBuf.ProtoMember(55820447)]
 	public required string Literal
    {
        get => Literal__nonTruncated;
        set
        {
            // Null and literals of up to 32 chars are stored unchanged.
            if (value is not null && value.Length > Literal_MaxLength)
            {
                // Example: a 33-char literal loses its last char.
                Literal__nonTruncated = value[..Literal_MaxLength];
            }
            else
            {
                Literal__nonTruncated = value;
            }
        }
    }
    
    [ProtoBuf.ProtoIgnore]
    private string Literal__nonTruncated;

	/// <summary>
	/// byte defaults to 0, so of the 256 possible Ids only 0 reads as unset.
	/// </summary>
	public bool HasUnsetPrimaryKey() => Id == default;
}
