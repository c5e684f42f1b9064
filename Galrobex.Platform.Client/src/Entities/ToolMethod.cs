/*
 * Maps one method of a tool: the owning ToolId, a ParameterContractId and a ReturnsContractId, a
 * MethodName capped at 128 chars and a Description capped at 1024. Every member except Id must be
 * set at construction. Both text setters cut oversize values, including values filled in by
 * protobuf-net. The ToolId and Description field numbers match those used for the same names on
 * ToolInToolset and Tool. HasUnsetPrimaryKey reads Id 0 as unset.
 */
using System.ComponentModel.DataAnnotations;
using Calcium;

namespace Galrobex.Platform.Entities;

/// <summary>
/// Represents an entry in the <c>[Bpm.Tooling].[ToolMethod]</c> table.
/// </summary>
[TableName(Table)]
[global::ProtoBuf.ProtoContract]
public class ToolMethod : IUnsetPrimaryKeyAware
{
	/// <summary>
	/// The name of the table that the entity maps to.
	/// </summary>
 	public const string Table = "[Bpm.Tooling].[ToolMethod]";

	/// <summary>
	/// Cap for MethodName; the MaxLength(128) annotation repeats it.
	/// </summary>
	[global::ProtoBuf.ProtoIgnore]
	public const int MethodName_MaxLength = 128;

	/// <summary>
	/// Description here allows 1024 chars, four times the 256-char cap on Tool.Description.
	/// </summary>
	[global::ProtoBuf.ProtoIgnore]
	public const int Description_MaxLength = 1024;

	/// <summary>
	/// The <c>Id</c> property represents the backing field at the storage layer.<br />
	/// Generated based on the column named <c>[Id]</c>.
	/// </summary>
 	[global::ProtoBuf.ProtoMember(24467)]
	public long Id { get; set; }

	/// <summary>
	/// The <c>ToolId</c> property represents the backing field at the storage layer.<br />
	/// Generated based on the column named <c>[ToolId]</c>.
	/// </summary>
 	[Required]
 	[global::ProtoBuf.ProtoMember(374778829)]
	public required long ToolId { get; set; }

	/// <summary>
	/// The <c>ParameterContractId</c> property represents the backing field at the storage layer.<br />
	/// Generated based on the column named <c>[ParameterContractId]</c>.
	/// </summary>
 	[Required]
 	[global::ProtoBuf.ProtoMember(423229634)]
	public required long ParameterContractId { get; set; }

	/// <summary>
	/// The <c>MethodName</c> property represents the backing field at the storage layer.<br />
	/// Generated based on the column named <c>[MethodName]</c>.<br />
	/// <para>Automatically adds truncation to ensure length does not exceed the maximum (<see cref="MethodName_MaxLength"/>).</para>
	/// </summary>
 	[MaxLength(128), Required]
 	[global::ProtoBuf.ProtoMember(205738633)]
 	public required string MethodName
    {
        get => MethodName__nonTruncated;
        set
        {
            // Null and names of up to 128 chars are stored unchanged.
            if (value is not null && value.Length > MethodName_MaxLength)
            {
                // Example: a 150-char method name keeps its first 128 chars, so two long names
                // that share that prefix become identical.
                MethodName__nonTruncated = value[..MethodName_MaxLength];
            }
            else
            {
                MethodName__nonTruncated = value;
            }
        }
    }
    
    [ProtoBuf.ProtoIgnore]
    private string MethodName__nonTruncated;

	/// <summary>
	/// The <c>Description</c> property represents the backing field at the storage layer.<br />
	/// Generated based on the column named <c>[Description]</c>.<br />
	/// <para>Automatically adds truncation to ensure length does not exceed the maximum (<see cref="Description_MaxLength"/>).</para>
	/// </summary>
 	[MaxLength(1024), Required]
 	[global::ProtoBuf.ProtoMember(227870571)]
 	public required string Description
    {
        get => Description__nonTruncated;
        set
        {
            // Only values past 1024 chars are cut; shorter text and null pass through.
            if (value is not null && value.Length > Description_MaxLength)
            {
                // Example: a 2000-char description keeps chars 0 to 1023.
                Description__nonTruncated = value[..Description_MaxLength];
            }
            else
            {
                Description__nonTruncated = value;
            }
        }
    }
    
    /// <summary>
    /// Ignored by protobuf-net so Description is written once, through the capping property.
    /// </summary>
    [ProtoBuf.ProtoIgnore]
    private string Description__nonTruncated;

	/// <summary>
	/// The <c>ReturnsContractId</c> property represents the backing field at the storage layer.<br />
	/// Generated based on the column named <c>[ReturnsContractId]</c>.
	/// </summary>
 	[Required]
 	[global::ProtoBuf.ProtoMember(323714077)]
	public required long ReturnsContractId { get; set; }

	/// <summary>
	/// A method built with only its required members reports true until Id is set to a nonzero
	/// value.
	/// </summary>
	public bool HasUnsetPrimaryKey() => Id == default;
}
