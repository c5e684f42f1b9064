/*
 * Maps one tool contract row: a TypeName capped at 256 chars, the required ToolProviderId and a
 * required byte KindId. The capping setter also runs when protobuf-net deserializes the object, so
 * a longer TypeName is cut whichever way it arrives. Id is optional and is the only member
 * HasUnsetPrimaryKey looks at.
 */
using System.ComponentModel.DataAnnotations;
using Calcium;

namespace Galrobex.Platform.Entities;

/// <summary>
/// Represents an entry in the <c>[Bpm.Tooling].[ToolContract]</c> table.
/// </summary>
[TableName(Table)]
[global::ProtoBuf.ProtoContract]
public class ToolContract : IUnsetPrimaryKeyAware
{
	/// <summary>
	/// The name of the table that the entity maps to.
	/// </summary>
 	public const string Table = "[Bpm.Tooling].[ToolContract]";

	/// <summary>
	/// Cap for TypeName, repeated in the MaxLength(256) annotation, so keep both equal.
	/// </summary>
	[global::ProtoBuf.ProtoIgnore]
	public const int TypeName_MaxLength = 256;

	/// <summary>
	/// The <c>Id</c> property represents the backing field at the storage layer.<br />
	/// Generated based on the column named <c>[Id]</c>.
	/// </summary>
 	[global::ProtoBuf.ProtoMember(24467)]
	public long Id { get; set; }

	/// <summary>
	/// The <c>TypeName</c> property represents the backing field at the storage layer.<br />
	/// Generated based on the column named <c>[TypeName]</c>.<br />
	/// <para>Automatically adds truncation to ensure length does not exceed the maximum (<see cref="TypeName_MaxLength"/>).</para>
	/// </summary>
 	[MaxLength(256), Required]
 	[global::ProtoBuf.ProtoMember(229486110)]
 	public required string TypeName
    {
        get => TypeName__nonTruncated;
        set
        {
            // Null and names of 256 chars or fewer are stored unchanged.
            if (value is not null && value.Length > TypeName_MaxLength)
            {
                // Example: a 270-char generic type name keeps its first 256 chars.
                TypeName__nonTruncated = value[..TypeName_MaxLength];
            }
            else
            {
                TypeName__nonTruncated = value;
            }
        }
    }
    
    [ProtoBuf.ProtoIgnore]
    private string TypeName__nonTruncated;

	/// <summary>
	/// The <c>ToolProviderId</c> property represents the backing field at the storage layer.<br />
	/// Generated based on the column named <c>[ToolProviderId]</c>.
	/// </summary>
 	[Required]
 	[global::ProtoBuf.ProtoMember(64673438)]
	public required long ToolProviderId { get; set; }

	/// <summary>
	/// The <c>KindId</c> property represents the backing field at the storage layer.<br />
	/// Generated based on the column named <c>[KindId]</c>.
	/// </summary>
 	[Required]
 	[global::ProtoBuf.ProtoMember(111537865)]
	public required byte KindId { get; set; }

	/// <summary>
	/// True only while Id is 0; ToolProviderId and KindId are not consulted.
	/// </summary>
	public bool HasUnsetPrimaryKey() => Id == default;
}
