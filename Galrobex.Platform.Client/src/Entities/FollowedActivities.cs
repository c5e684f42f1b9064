/*
 * Records that FollowerUserId follows the activity definition named by WFActivityDefinitionId. The
 * row's primary key is WFActivityDefinitionId alone, supplied by the caller rather than
 * auto-numbered. HasUnsetPrimaryKey treats 0 there as unset.
 */
using System.ComponentModel.DataAnnotations;
using ProtoBuf;
using Calcium;

namespace Galrobex.Platform.Entities;

/// <summary>
/// class representing rows of [Bpm].[FollowedActivities], which
/// identifies the activities that each user is following.
/// </summary>
[ProtoContract]
[TableName(Table)]
[PrimaryKey(nameof(WFActivityDefinitionId), AutoIncrement = false)]
public class FollowedActivities : IUnsetPrimaryKeyAware
{
	public const string Table = "[Bpm].[FollowedActivities]";
	
	/// <summary>
	/// the ID of the <see cref="WFActivityDefinition"/> that the user is following.
	/// </summary>
	[Required]
	[ProtoMember(218162374)]
	public required int WFActivityDefinitionId { get; set; }
	
	[Required]
	[ProtoMember(153977854)]
	public required int FollowerUserId { get; set; }
	
    public bool HasUnsetPrimaryKey() => WFActivityDefinitionId == 0;
}
