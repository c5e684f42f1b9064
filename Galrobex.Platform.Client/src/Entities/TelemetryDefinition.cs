/*
 * Maps one row of the telemetry definition table, pairing a short Id with a Literal capped at 32
 * chars by its setter. The key is declared without auto-increment, so callers supply Id
 * themselves, and HasUnsetPrimaryKey treats 0 as not yet assigned.
 */
using System.ComponentModel.DataAnnotations;
using Calcium;

namespace Galrobex.Platform.Entities;

/// <summary>
/// Represents an entry in the <c>[Bpm.Telemetry].[TelemetryDefinition]</c> table.
/// </summary>
[PrimaryKey(nameof(Id), AutoIncrement = false)]
[TableName(Table)]
[global::ProtoBuf.ProtoContract]
public class TelemetryDefinition : IUnsetPrimaryKeyAware
{
	/// <summary>
	/// The name of the table that the entity maps to.
	/// </summary>
 	public const string Table = "[Bpm.Telemetry].[TelemetryDefinition]";

	[global::ProtoBuf.ProtoIgnore]
	public const int Literal_MaxLength = 32;

	/// <summary>
	/// The <c>Id</c> property represents the backing field at the storage layer.<br />
	/// Generated based on the column named <c>[Id]</c>.
	/// </summary>
 	[Required]
 	[global::ProtoBuf.ProtoMember(24467)]
	public required short Id { get; set; }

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
            // Only non-null values longer than 32 chars are cut; null and shorter strings are
            // stored unchanged.
            if (value is not null && value.Length > Literal_MaxLength)
            {
                // Example: a 40-char literal is stored as its first 32 chars, so two literals that
                // differ only after char 32 end up equal.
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

	public bool HasUnsetPrimaryKey() => Id == default;
}
