/*
 * Maps a notification row that links a content record to a recipient and a sender, and tracks
 * archive, delete, dispatch and reading state. The PrimaryKey attribute makes
 * NotificationContentId the key with AutoIncrement off, so the caller supplies it rather than the
 * database. HasUnsetPrimaryKey is true while that key is still 0.
 */
using System.ComponentModel.DataAnnotations;
using ProtoBuf;

namespace Galrobex.Platform.Entities;

[TableName(Table)]
[PrimaryKey(nameof(NotificationContentId), AutoIncrement = false)]
[ProtoContract()]
public class Notification: IUnsetPrimaryKeyAware
{
	/// <summary>
	/// The table to which this entity maps.
	/// </summary>
	public const string Table = "[Bpm].[Notification]";
	
	#nullable disable
	public Notification()
	{
	}
	#nullable enable
	
	[Required()]
	#nullable disable
	[ProtoMember(190613237)]
	public required long NotificationContentId { get; set; }
	[Required()]
	[ProtoMember(356351149)]
	public required int RecipientUserId { get; set; }
	[Required()]
	[ProtoMember(263427361)]
	public required bool Archived { get; set; }
	[Required()]
	[ProtoMember(350081027)]
	public required bool Deleted { get; set; }
	[Required()]
	[ProtoMember(498559742)]
	public required byte NotificationCategoryId { get; set; }
	[Required()]
	[ProtoMember(248504984)]
	public required int SenderUserId { get; set; }
	[Required()]
	[ProtoMember(253232661)]
	public required bool Dispatched { get; set; }
	#nullable restore
	/// <summary>
	/// DispatchDate is the only nullable column here, and nothing in this class ties it to
	/// Dispatched.
	/// </summary>
	[ProtoMember(153076993)]
	public System.DateTime? DispatchDate { get; set; }
	#nullable disable
	[Required()]
	[ProtoMember(370291947)]
	public required System.DateTime CreationDate { get; set; }
	/// <summary>
	/// A byte holds 0 to 255, and adding to it past 255 wraps to 0 in an unchecked context.
	/// </summary>
	[Required()]
	[ProtoMember(319657000)]
	public required byte SendAttemptCount { get; set; }
	[Required()]
	[ProtoMember(183782804)]
	public required int NotificationScopeId { get; set; }
	[Required()]
	[ProtoMember(52109985)]
	public required System.Guid PublicId { get; set; }
	[Required()]
	[ProtoMember(222704199)]
	public required byte ReadingStatusId { get; set; }
	#nullable enable
	
	public bool HasUnsetPrimaryKey()
	{
		return
			NotificationContentId is 0;
	}
	
	#nullable disable
}
