/*
 * Maps one workflow activity definition row. It holds an int Id, a required Guid PublicId, the
 * WFActivityTypeId, SpaceId and WFPriorityId values and a CreationDate. It also holds a Title
 * capped at 256 chars and an optional Description with no cap. Timestamp is a byte array marked as
 * a result column included in automatic selects, and it is not required at construction. Only
 * Title goes through a capping setter, which protobuf-net deserialization also uses; Description
 * is a plain auto-property with no length annotation. HasUnsetPrimaryKey checks Id alone.
 */
using System;
using System.ComponentModel.DataAnnotations;
using Calcium;

namespace Galrobex.Platform.Entities;

/// <summary>
/// <para>Represents an entry in the <c>[Bpm.Workflow].[WFActivityDefinition]</c> table.</para>
/// </summary>
[TableName(Table)]
[global::ProtoBuf.ProtoContract]
public class WFActivityDefinition : IUnsetPrimaryKeyAware
{
	/// <summary>
	/// The name of the table that the entity maps to.
	/// </summary>
 	public const string Table = "[Bpm.Workflow].[WFActivityDefinition]";

	/// <summary>
	/// Cap for Title, matching the MaxLength(256) annotation on the property.
	/// </summary>
	[global::ProtoBuf.ProtoIgnore]
	public const int Title_MaxLength = 256;

	/// <summary>
	/// The <c>Id</c> property represents the backing field at the storage layer.<br />
	/// Generated based on the column named <c>[Id]</c>.
	/// </summary>
 	[global::ProtoBuf.ProtoMember(24467)]
	public int Id { get; set; }

	/// <summary>
	/// The <c>PublicId</c> property represents the backing field at the storage layer.<br />
	/// Generated based on the column named <c>[PublicId]</c>.
	/// </summary>
 	[Required, global::ProtoBuf.ProtoMember(52109985)]
	public required Guid PublicId { get; set; }

	/// <summary>
	/// The <c>WFActivityTypeId</c> property represents the backing field at the storage layer.<br />
	/// Generated based on the column named <c>[WFActivityTypeId]</c>.
	/// </summary>
 	[Required, global::ProtoBuf.ProtoMember(286719152)]
	public required int WFActivityTypeId { get; set; }

	/// <summary>
	/// The <c>SpaceId</c> property represents the backing field at the storage layer.<br />
	/// Generated based on the column named <c>[SpaceId]</c>.
	/// </summary>
 	[Required, global::ProtoBuf.ProtoMember(8679597)]
	public required int SpaceId { get; set; }

	/// <summary>
	/// The <c>WFPriorityId</c> property represents the backing field at the storage layer.<br />
	/// Generated based on the column named <c>[WFPriorityId]</c>.
	/// </summary>
 	[Required, global::ProtoBuf.ProtoMember(315633577)]
	public required byte WFPriorityId { get; set; }

	/// <summary>
	/// The <c>Timestamp</c> property represents the backing field at the storage layer.<br />
	/// Generated based on the column named <c>[Timestamp]</c>.
	/// </summary>
 	[ResultColumn(IncludeInAutoSelect.Yes)]
 	[global::ProtoBuf.ProtoMember(223638211)]
	public byte[] Timestamp { get; set; }

	/// <summary>
	/// The <c>CreationDate</c> property represents the backing field at the storage layer.<br />
	/// Generated based on the column named <c>[CreationDate]</c>.
	/// </summary>
 	[Required, global::ProtoBuf.ProtoMember(370291947)]
	public required DateTime CreationDate { get; set; }

	/// <summary>
	/// The <c>Title</c> property represents the backing field at the storage layer.<br />
	/// Generated based on the column named <c>[Title]</c>.<br />
	/// <para>Automatically adds truncation to ensure length does not exceed the maximum (<see cref="Title_MaxLength"/>).</para>
	/// </summary>
 	[MaxLength(256), Required]
 	[global::ProtoBuf.ProtoMember(202418307)]
 	public required string Title
    {
        get => Title__nonTruncated;
        set
        {
            // Null and titles of up to 256 chars are stored unchanged.
            if (value is not null && value.Length > Title_MaxLength)
            {
                // Example: a 300-char title keeps its first 256 chars, with no signal that text
                // was dropped.
                Title__nonTruncated = value[..Title_MaxLength];
            }
            else
            {
                // Reached for null and for any title within the cap.
                Title__nonTruncated = value;
            }
        }
    }
    
    /// <summary>
    /// Ignored by protobuf-net so Title is serialized once, through the capping property.
    /// </summary>
    [ProtoBuf.ProtoIgnore]
    private string Title__nonTruncated;

	/// <summary>
	/// The <c>Description</c> property represents the backing field at the storage layer.<br />
	/// Generated based on the column named <c>[Description]</c>.
	/// </summary>
 	[global::ProtoBuf.ProtoMember(227870571)]
	public string ? Description { get; set; }

	/// <summary>
	/// True while Id is 0. PublicId and Timestamp are not checked, so a definition built with only
	/// its required members reports unset.
	/// </summary>
	public bool HasUnsetPrimaryKey() => Id == default;
}
