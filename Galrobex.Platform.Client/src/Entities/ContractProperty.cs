/*
 * Maps one property of a tool contract. It holds the contract it belongs to
 * (MemberOfToolContractId), its name and whether it is required. It also holds optional Format,
 * Description, RepresentAs and Pattern texts and an optional OfTypeToolContractId. Every text
 * column is capped by its own setter: 1024 chars for Description and 128 for the rest. The
 * properties, not the backing fields, carry the protobuf field numbers, so deserialized data is
 * capped the same way. Only MemberOfToolContractId, Required and PropertyName must be set at
 * construction. Id stays 0 until assigned, and that is what HasUnsetPrimaryKey checks.
 */
using System.ComponentModel.DataAnnotations;
using Calcium;

namespace Galrobex.Platform.Entities;

/// <summary>
/// Represents an entry in the <c>[Bpm.Tooling].[ContractProperty]</c> table.
/// </summary>
[TableName(Table)]
[global::ProtoBuf.ProtoContract]
public class ContractProperty : IUnsetPrimaryKeyAware
{
	/// <summary>
	/// The name of the table that the entity maps to.
	/// </summary>
 	public const string Table = "[Bpm.Tooling].[ContractProperty]";

	/// <summary>
	/// Cap for Format. The MaxLength(128) annotation on the property repeats the number, so both
	/// must change together.
	/// </summary>
	[global::ProtoBuf.ProtoIgnore]
	public const int Format_MaxLength = 128;

	[global::ProtoBuf.ProtoIgnore]
	public const int PropertyName_MaxLength = 128;

	/// <summary>
	/// Description allows 1024 chars, eight times the 128-char cap of the other text columns.
	/// </summary>
	[global::ProtoBuf.ProtoIgnore]
	public const int Description_MaxLength = 1024;

	[global::ProtoBuf.ProtoIgnore]
	public const int RepresentAs_MaxLength = 128;

	[global::ProtoBuf.ProtoIgnore]
	public const int Pattern_MaxLength = 128;

	/// <summary>
	/// The <c>Id</c> property represents the backing field at the storage layer.<br />
	/// Generated based on the column named <c>[Id]</c>.
	/// </summary>
 	[global::ProtoBuf.ProtoMember(24467)]
	public long Id { get; set; }

	/// <summary>
	/// The <c>MemberOfToolContractId</c> property represents the backing field at the storage layer.<br />
	/// Generated based on the column named <c>[MemberOfToolContractId]</c>.
	/// </summary>
 	[Required]
 	[global::ProtoBuf.ProtoMember(15361779)]
	public required long MemberOfToolContractId { get; set; }

	/// <summary>
	/// The <c>Required</c> property represents the backing field at the storage layer.<br />
	/// Generated based on the column named <c>[Required]</c>.
	/// </summary>
 	[Required]
 	[global::ProtoBuf.ProtoMember(512854232)]
	public required bool Required { get; set; }

	/// <summary>
	/// The <c>Format</c> property represents the backing field at the storage layer.<br />
	/// Generated based on the column named <c>[Format]</c>.<br />
	/// <para>Automatically adds truncation to ensure length does not exceed the maximum (<see cref="Format_MaxLength"/>).</para>
	/// </summary>
 	[MaxLength(128)]
 	[global::ProtoBuf.ProtoMember(510932720)]
 	public string Format
    {
        get => Format__nonTruncated;
        set
        {
            // Null is kept as null since Format is optional; only strings over 128 chars are cut.
            if (value is not null && value.Length > Format_MaxLength)
            {
                // Example: a 130-char format keeps its first 128 chars.
                Format__nonTruncated = value[..Format_MaxLength];
            }
            else
            {
                Format__nonTruncated = value;
            }
        }
    }
    
    /// <summary>
    /// Ignored by protobuf-net so Format is serialized once, through the property and its setter.
    /// </summary>
    [ProtoBuf.ProtoIgnore]
    private string Format__nonTruncated;

	/// <summary>
	/// The <c>PropertyName</c> property represents the backing field at the storage layer.<br />
	/// Generated based on the column named <c>[PropertyName]</c>.<br />
	/// <para>Automatically adds truncation to ensure length does not exceed the maximum (<see cref="PropertyName_MaxLength"/>).</para>
	/// </summary>
 	[MaxLength(128), Required]
 	[global::ProtoBuf.ProtoMember(67552186)]
 	public required string PropertyName
    {
        get => PropertyName__nonTruncated;
        set
        {
            // The null check runs before Length, so assigning null stores null rather than
            // throwing.
            if (value is not null && value.Length > PropertyName_MaxLength)
            {
                // Example: a 200-char name becomes its first 128 chars, so names that match up to
                // char 128 end up equal.
                PropertyName__nonTruncated = value[..PropertyName_MaxLength];
            }
            else
            {
                PropertyName__nonTruncated = value;
            }
        }
    }
    
    [ProtoBuf.ProtoIgnore]
    private string PropertyName__nonTruncated;

	/// <summary>
	/// The <c>Description</c> property represents the backing field at the storage layer.<br />
	/// Generated based on the column named <c>[Description]</c>.<br />
	/// <para>Automatically adds truncation to ensure length does not exceed the maximum (<see cref="Description_MaxLength"/>).</para>
	/// </summary>
 	[MaxLength(1024)]
 	[global::ProtoBuf.ProtoMember(227870571)]
 	public string Description
    {
        get => Description__nonTruncated;
        set
        {
            // Only values past 1024 chars are cut; null and shorter text are stored unchanged.
            if (value is not null && value.Length > Description_MaxLength)
            {
                // Example: a 1500-char description keeps chars 0 to 1023.
                Description__nonTruncated = value[..Description_MaxLength];
            }
            else
            {
                Description__nonTruncated = value;
            }
        }
    }
    
    [ProtoBuf.ProtoIgnore]
    private string Description__nonTruncated;

	/// <summary>
	/// The <c>RepresentAs</c> property represents the backing field at the storage layer.<br />
	/// Generated based on the column named <c>[RepresentAs]</c>.<br />
	/// <para>Automatically adds truncation to ensure length does not exceed the maximum (<see cref="RepresentAs_MaxLength"/>).</para>
	/// </summary>
 	[MaxLength(128)]
 	[global::ProtoBuf.ProtoMember(205323496)]
 	public string RepresentAs
    {
        get => RepresentAs__nonTruncated;
        set
        {
            // Same rule as Format, using the 128-char RepresentAs cap.
            if (value is not null && value.Length > RepresentAs_MaxLength)
            {
                RepresentAs__nonTruncated = value[..RepresentAs_MaxLength];
            }
            else
            {
                RepresentAs__nonTruncated = value;
            }
        }
    }
    
    [ProtoBuf.ProtoIgnore]
    private string RepresentAs__nonTruncated;

	/// <summary>
	/// The <c>Pattern</c> property represents the backing field at the storage layer.<br />
	/// Generated based on the column named <c>[Pattern]</c>.<br />
	/// <para>Automatically adds truncation to ensure length does not exceed the maximum (<see cref="Pattern_MaxLength"/>).</para>
	/// </summary>
 	[MaxLength(128)]
 	[global::ProtoBuf.ProtoMember(156011390)]
 	public string Pattern
    {
        get => Pattern__nonTruncated;
        set
        {
            // Same rule again. A Pattern longer than 128 chars is cut, not rejected, so the stored
            // pattern can differ from the one supplied.
            if (value is not null && value.Length > Pattern_MaxLength)
            {
                Pattern__nonTruncated = value[..Pattern_MaxLength];
            }
            else
            {
                Pattern__nonTruncated = value;
            }
        }
    }
    
    /// <summary>
    /// Backing store for Pattern. It holds null or at most 128 chars, since the setter is its only
    /// writer here.
    /// </summary>
    [ProtoBuf.ProtoIgnore]
    private string Pattern__nonTruncated;

	/// <summary>
	/// The <c>OfTypeToolContractId</c> property represents the backing field at the storage layer.<br />
	/// Generated based on the column named <c>[OfTypeToolContractId]</c>.
	/// </summary>
 	[global::ProtoBuf.ProtoMember(473651282)]
	public long?  OfTypeToolContractId { get; set; }

	/// <summary>
	/// Checks only Id, so a row built with just its required members reports true.
	/// </summary>
	public bool HasUnsetPrimaryKey() => Id == default;
}
