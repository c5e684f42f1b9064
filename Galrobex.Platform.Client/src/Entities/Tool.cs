/*
 * Maps one registered tool row: an internal Id, a required Guid PublicId, an int Version, an
 * optional Description, a required TypeName and a ModifiedDate. Description and TypeName are each
 * capped at 256 chars by their setters. The protobuf field numbers sit on the properties, so
 * values read from binary data pass through the same caps. The Description field number is the
 * same one used for Description on other records in this namespace. HasUnsetPrimaryKey checks Id
 * alone.
 */
using System;
using System.ComponentModel.DataAnnotations;
using Calcium;

namespace Galrobex.Platform.Entities;

/// <summary>
/// Represents an entry in the <c>[Bpm.Tooling].[Tool]</c> table.
/// </summary>
[TableName(Table)]
[global::ProtoBuf.ProtoContract]
public class Tool : IUnsetPrimaryKeyAware
{
	/// <summary>
	/// The name of the table that the entity maps to.
	/// </summary>
 	public const string Table = "[Bpm.Tooling].[Tool]";

	/// <summary>
	/// Cap for Description. It mirrors the MaxLength(256) annotation, so change both together.
	/// </summary>
	[global::ProtoBuf.ProtoIgnore]
	public const int Description_MaxLength = 256;

	[global::ProtoBuf.ProtoIgnore]
	public const int TypeName_MaxLength = 256;

	/// <summary>
	/// The <c>Id</c> property represents the backing field at the storage layer.<br />
	/// Generated based on the column named <c>[Id]</c>.
	/// </summary>
 	[global::ProtoBuf.ProtoMember(24467)]
	public long Id { get; set; }

	/// <summary>
	/// The <c>PublicId</c> property represents the backing field at the storage layer.<br />
	/// Generated based on the column named <c>[PublicId]</c>.
	/// </summary>
 	[Required]
 	[global::ProtoBuf.ProtoMember(52109985)]
	public required Guid PublicId { get; set; }

	/// <summary>
	/// The <c>Version</c> property represents the backing field at the storage layer.<br />
	/// Generated based on the column named <c>[Version]</c>.
	/// </summary>
 	[Required]
 	[global::ProtoBuf.ProtoMember(224967880)]
	public required int Version { get; set; }

	/// <summary>
	/// The <c>Description</c> property represents the backing field at the storage layer.<br />
	/// Generated based on the column named <c>[Description]</c>.<br />
	/// <para>Automatically adds truncation to ensure length does not exceed the maximum (<see cref="Description_MaxLength"/>).</para>
	/// </summary>
 	[MaxLength(256)]
 	[global::ProtoBuf.ProtoMember(227870571)]
 	public string Description
    {
        get => Description__nonTruncated;
        set
        {
            // Null is kept as null because Description is optional; a 256-char value is stored
            // whole.
            if (value is not null && value.Length > Description_MaxLength)
            {
                // Example: a 300-char description keeps its first 256 chars.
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
            // Strings of 256 chars or fewer, and null, are stored as given.
            if (value is not null && value.Length > TypeName_MaxLength)
            {
                // Example: a 260-char type name keeps its first 256 chars, so two names that
                // differ only in their last 4 chars end up equal.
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
	/// The <c>ModifiedDate</c> property represents the backing field at the storage layer.<br />
	/// Generated based on the column named <c>[ModifiedDate]</c>.
	/// </summary>
 	[Required]
 	[global::ProtoBuf.ProtoMember(306234321)]
	public required DateTime ModifiedDate { get; set; }

	/// <summary>
	/// A tool built with only its required members has Id 0 and reports true.
	/// </summary>
	public bool HasUnsetPrimaryKey() => Id == default;
}
