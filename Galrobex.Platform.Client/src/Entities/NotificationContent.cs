/*
 * Maps the subject and body of a notification. The subject setter truncates to Subject_MaxLength
 * while the body is unbounded, and HasUnsetPrimaryKey is true while the long Id is 0.
 */
using System.ComponentModel.DataAnnotations;
using ProtoBuf;

namespace Galrobex.Platform.Entities;

[TableName(Table)]
[ProtoContract()]
public class NotificationContent: IUnsetPrimaryKeyAware
{
	/// <summary>
	/// The table to which this entity maps.
	/// </summary>
	public const string Table = "[Bpm].[NotificationContent]";
	
	#nullable disable
	public NotificationContent()
	{
	}
	#nullable enable
	
	[ProtoIgnore()]
	public const int Subject_MaxLength = 64;
	[ProtoIgnore()]
	private string Subject_Field = default!;
	

	/// <summary>
	/// Primary key.
	/// </summary>
	#nullable disable
	[ProtoMember(24467)]
	public long Id { get; set; }
	/// <summary>
	/// May not exceed <see cref="NotificationContent.Subject_MaxLength"/> characters.
	/// </summary>
	[MaxLength(64)]
	[Required()]
	[ProtoMember(152958232)]
	public required string Subject
	{
		get
		{
			return Subject_Field;
		}
		set
		{
			// A 70-character subject keeps its first 64 characters, while null and shorter values
			// are stored unchanged.
			if
			(
				value is not null
				&& value.Length > NotificationContent.Subject_MaxLength
			)
				Subject_Field = value.Substring(0, NotificationContent.Subject_MaxLength);
			else
				Subject_Field = value;
		}
	}
	/// <summary>
	/// Body has no length limit and no backing field.
	/// </summary>
	[Required()]
	#nullable restore
	[ProtoMember(23317082)]
	public required string Body { get; set; }
	#nullable enable
	
	public bool HasUnsetPrimaryKey()
	{
		return
			Id is 0;
	}
	
	#nullable disable
}
