/*
 * Holds one row of the telemetry string-datum table: a required TelemetryEventId, a byte Ordinal
 * and a text Datum capped at 64 chars. The Datum setter is the only place the cap is enforced. The
 * protobuf field number sits on the property rather than its backing field, so protobuf-net goes
 * through the setter, and deserialized values are capped the same way. HasUnsetPrimaryKey reports
 * whether TelemetryEventId still holds its default.
 */
using System.ComponentModel.DataAnnotations;
using Calcium;

namespace Galrobex.Platform.Entities;

/// <summary>
/// Represents an entry in the <c>[Bpm.Telemetry].[TelemetryDatumString]</c> table.
/// </summary>
[PrimaryKey(nameof(TelemetryEventId), AutoIncrement = false)]
[TableName(Table)]
[global::ProtoBuf.ProtoContract]
public class TelemetryDatumString : IUnsetPrimaryKeyAware
{
	/// <summary>
	/// The name of the table that the entity maps to.
	/// </summary>
 	public const string Table = "[Bpm.Telemetry].[TelemetryDatumString]";

	[global::ProtoBuf.ProtoIgnore]
	public const int Datum_MaxLength = 64;

	/// <summary>
	/// The <c>TelemetryEventId</c> property represents the backing field at the storage layer.<br />
	/// Generated based on the column named <c>[TelemetryEventId]</c>.
	/// </summary>
 	[Required]
 	[global::ProtoBuf.ProtoMember(19723668)]
	public required long TelemetryEventId { get; set; }

	/// <summary>
	/// The <c>Ordinal</c> property represents the backing field at the storage layer.<br />
	/// Generated based on the column named <c>[Ordinal]</c>.
	/// </summary>
 	[Required]
 	[global::ProtoBuf.ProtoMember(276978270)]
	public required byte Ordinal { get; set; }

	/// <summary>
	/// The <c>Datum</c> property represents the backing field at the storage layer.<br />
	/// Generated based on the column named <c>[Datum]</c>.<br />
	/// <para>Automatically adds truncation to ensure length does not exceed the maximum (<see cref="Datum_MaxLength"/>).</para>
	/// </summary>
 	[MaxLength(64), Required]
 	[global::ProtoBuf.ProtoMember(187403930)]
 	public required string Datum
    {
        get => Datum__nonTruncated;
        set
        {
            // Null skips the length check and is stored as null; a string of exactly 64 chars is
            // kept whole.
            if (value is not null && value.Length > Datum_MaxLength)
            {
                // Example: a 70-char value keeps its first 64 chars. Length counts UTF-16 chars,
                // not bytes.
                Datum__nonTruncated = value[..Datum_MaxLength];
            }
            else
            {
                Datum__nonTruncated = value;
            }
        }
    }
    
    [ProtoBuf.ProtoIgnore]
    private string Datum__nonTruncated;

	/// <summary>
	/// True only while TelemetryEventId is 0, the default for long; Ordinal plays no part.
	/// </summary>
	public bool HasUnsetPrimaryKey() => TelemetryEventId == default;
}
