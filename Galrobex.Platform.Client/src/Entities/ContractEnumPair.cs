/*
 * Maps one row pairing a string EnumKey with an int EnumValue under the contract given by
 * ToolContractId. EnumKey is capped at 64 chars by its setter, which protobuf-net also goes
 * through when deserializing. Id is the only optional member, and HasUnsetPrimaryKey checks it
 * alone.
 */
using System.ComponentModel.DataAnnotations;
using Calcium;

namespace Galrobex.Platform.Entities;

/// <summary>
/// Represents an entry in the <c>[Bpm.Tooling].[ContractEnumPair]</c> table.
/// </summary>
[TableName(Table)]
[global::ProtoBuf.ProtoContract]
public class ContractEnumPair : IUnsetPrimaryKeyAware
{
	/// <summary>
	/// The name of the table that the entity maps to.
	/// </summary>
 	public const string Table = "[Bpm.Tooling].[ContractEnumPair]";

	/// <summary>
	/// Used by the EnumKey setter and equal to the MaxLength(64) annotation, so keep the two in
	/// step.
	/// </summary>
	[global::ProtoBuf.ProtoIgnore]
	public const int EnumKey_MaxLength = 64;

	/// <summary>
	/// The <c>EnumKey</c> property represents the backing field at the storage layer.<br />
	/// Generated based on the column named <c>[EnumKey]</c>.<br />
	/// <para>Automatically adds truncation to ensure length does not exceed the maximum (<see cref="EnumKey_MaxLength"/>).</para>
	/// </summary>
 	[MaxLength(64), Required]
 	[global::ProtoBuf.ProtoMember(430015882)]
 	public required string EnumKey
    {
        get => EnumKey__nonTruncated;
        set
        {
            // Null and strings of 64 chars or fewer pass through; longer keys are cut.
            if (value is not null && value.Length > EnumKey_MaxLength)
            {
                // Example: a 70-char key keeps chars 0 to 63, so two keys that share their first
                // 64 chars become identical.
                EnumKey__nonTruncated = value[..EnumKey_MaxLength];
            }
            else
            {
                EnumKey__nonTruncated = value;
            }
        }
    }
    
    [ProtoBuf.ProtoIgnore]
    private string EnumKey__nonTruncated;

	/// <summary>
	/// The <c>Id</c> property represents the backing field at the storage layer.<br />
	/// Generated based on the column named <c>[Id]</c>.
	/// </summary>
 	[global::ProtoBuf.ProtoMember(24467)]
	public long Id { get; set; }

	/// <summary>
	/// The <c>EnumValue</c> property represents the backing field at the storage layer.<br />
	/// Generated based on the column named <c>[EnumValue]</c>.
	/// </summary>
 	[Required]
 	[global::ProtoBuf.ProtoMember(401559197)]
	public required int EnumValue { get; set; }

	/// <summary>
	/// The <c>ToolContractId</c> property represents the backing field at the storage layer.<br />
	/// Generated based on the column named <c>[ToolContractId]</c>.
	/// </summary>
 	[Required]
 	[global::ProtoBuf.ProtoMember(483761535)]
	public required long ToolContractId { get; set; }

	/// <summary>
	/// An unsaved pair has Id 0 and so reports true.
	/// </summary>
	public bool HasUnsetPrimaryKey() => Id == default;
}
