/*
 * Maps one telemetry event row: a definition id, a creation time and a fixed set of optional typed
 * slots for the event's values (two each of string, long, bool, double and Guid). Only
 * TelemetryDefinitionId and CreationDate must be set at construction, and every slot may stay
 * null. Both string slots are capped at 64 chars inside their setters. Those setters also run when
 * protobuf-net fills the object, so assigned and deserialized values obey the same cap. Id is
 * neither required nor named as a primary key here, and HasUnsetPrimaryKey reads it as unset while
 * it is 0.
 */
using System;
using System.ComponentModel.DataAnnotations;
using Calcium;

namespace Galrobex.Platform.Entities;

/// <summary>
/// Represents an entry in the <c>[Bpm.Telemetry].[TelemetryEvent]</c> table.
/// </summary>
[TableName(Table)]
[global::ProtoBuf.ProtoContract]
public class TelemetryEvent : IUnsetPrimaryKeyAware
{
	/// <summary>
	/// The name of the table that the entity maps to.
	/// </summary>
 	public const string Table = "[Bpm.Telemetry].[TelemetryEvent]";

	/// <summary>
	/// Cap applied by the StringValue1 setter. It matches the MaxLength(64) annotation on the
	/// property, so changing one without the other lets validation and truncation disagree.
	/// </summary>
	[global::ProtoBuf.ProtoIgnore]
	public const int StringValue1_MaxLength = 64;

	/// <summary>
	/// Same 64-char cap for StringValue2, kept as its own constant so each slot can change
	/// separately.
	/// </summary>
	[global::ProtoBuf.ProtoIgnore]
	public const int StringValue2_MaxLength = 64;

	/// <summary>
	/// The <c>Id</c> property represents the backing field at the storage layer.<br />
	/// Generated based on the column named <c>[Id]</c>.
	/// </summary>
 	[global::ProtoBuf.ProtoMember(24467)]
	public long Id { get; set; }

	/// <summary>
	/// The <c>TelemetryDefinitionId</c> property represents the backing field at the storage layer.<br />
	/// Generated based on the column named <c>[TelemetryDefinitionId]</c>.
	/// </summary>
 	[Required]
 	[global::ProtoBuf.ProtoMember(458749011)]
	public required short TelemetryDefinitionId { get; set; }

	/// <summary>
	/// The <c>CreationDate</c> property represents the backing field at the storage layer.<br />
	/// Generated based on the column named <c>[CreationDate]</c>.
	/// </summary>
 	[Required]
 	[global::ProtoBuf.ProtoMember(370291947)]
	public required DateTime CreationDate { get; set; }

	/// <summary>
	/// The <c>StringValue1</c> property represents the backing field at the storage layer.<br />
	/// Generated based on the column named <c>[StringValue1]</c>.<br />
	/// <para>Automatically adds truncation to ensure length does not exceed the maximum (<see cref="StringValue1_MaxLength"/>).</para>
	/// </summary>
 	[MaxLength(64)]
 	[global::ProtoBuf.ProtoMember(7520781)]
 	public string StringValue1
    {
        get => StringValue1__nonTruncated;
        set
        {
            // Null bypasses the check and is kept as null, which this optional slot allows.
            if (value is not null && value.Length > StringValue1_MaxLength)
            {
                // Example: a 100-char value becomes its first 64 chars, and nothing signals that
                // text was dropped.
                StringValue1__nonTruncated = value[..StringValue1_MaxLength];
            }
            else
            {
                StringValue1__nonTruncated = value;
            }
        }
    }
    
    /// <summary>
    /// Excluded from serialization so the value is written once, through the StringValue1 property
    /// and its capping setter.
    /// </summary>
    [ProtoBuf.ProtoIgnore]
    private string StringValue1__nonTruncated;

	/// <summary>
	/// The <c>LongValue1</c> property represents the backing field at the storage layer.<br />
	/// Generated based on the column named <c>[LongValue1]</c>.
	/// </summary>
 	[global::ProtoBuf.ProtoMember(330526201)]
	public long?  LongValue1 { get; set; }

	/// <summary>
	/// The <c>BoolValue1</c> property represents the backing field at the storage layer.<br />
	/// Generated based on the column named <c>[BoolValue1]</c>.
	/// </summary>
 	[global::ProtoBuf.ProtoMember(422926310)]
	public bool?  BoolValue1 { get; set; }

	/// <summary>
	/// The <c>LongValue2</c> property represents the backing field at the storage layer.<br />
	/// Generated based on the column named <c>[LongValue2]</c>.
	/// </summary>
 	[global::ProtoBuf.ProtoMember(330526202)]
	public long?  LongValue2 { get; set; }

	/// <summary>
	/// The <c>RealValue1</c> property represents the backing field at the storage layer.<br />
	/// Generated based on the column named <c>[RealValue1]</c>.
	/// </summary>
 	[global::ProtoBuf.ProtoMember(80715673)]
	public double?  RealValue1 { get; set; }

	/// <summary>
	/// The <c>RealValue2</c> property represents the backing field at the storage layer.<br />
	/// Generated based on the column named <c>[RealValue2]</c>.
	/// </summary>
 	[global::ProtoBuf.ProtoMember(80715674)]
	public double?  RealValue2 { get; set; }

	/// <summary>
	/// The <c>StringValue2</c> property represents the backing field at the storage layer.<br />
	/// Generated based on the column named <c>[StringValue2]</c>.<br />
	/// <para>Automatically adds truncation to ensure length does not exceed the maximum (<see cref="StringValue2_MaxLength"/>).</para>
	/// </summary>
 	[MaxLength(64)]
 	[global::ProtoBuf.ProtoMember(7520782)]
 	public string StringValue2
    {
        get => StringValue2__nonTruncated;
        set
        {
            // Same rule as StringValue1: null, or text of up to 64 chars, is stored unchanged.
            if (value is not null && value.Length > StringValue2_MaxLength)
            {
                // Example: 64 chars stay whole; 65 chars lose the last one.
                StringValue2__nonTruncated = value[..StringValue2_MaxLength];
            }
            else
            {
                StringValue2__nonTruncated = value;
            }
        }
    }
    
    /// <summary>
    /// Ignored by protobuf-net for the same reason as the StringValue1 backing field.
    /// </summary>
    [ProtoBuf.ProtoIgnore]
    private string StringValue2__nonTruncated;

	/// <summary>
	/// The <c>BoolValue2</c> property represents the backing field at the storage layer.<br />
	/// Generated based on the column named <c>[BoolValue2]</c>.
	/// </summary>
 	[global::ProtoBuf.ProtoMember(422926311)]
	public bool?  BoolValue2 { get; set; }

	/// <summary>
	/// The <c>Guid1</c> property represents the backing field at the storage layer.<br />
	/// Generated based on the column named <c>[Guid1]</c>.
	/// </summary>
 	[global::ProtoBuf.ProtoMember(190759155)]
	public Guid?  Guid1 { get; set; }

	/// <summary>
	/// The <c>Guid2</c> property represents the backing field at the storage layer.<br />
	/// Generated based on the column named <c>[Guid2]</c>.
	/// </summary>
 	[global::ProtoBuf.ProtoMember(190759156)]
	public Guid?  Guid2 { get; set; }

	/// <summary>
	/// Id is not required, so a newly built event reports true here until Id is given a nonzero
	/// value.
	/// </summary>
	public bool HasUnsetPrimaryKey() => Id == default;
}
