/*
 * Holds one comment row with a body, an optional title, a creation date and an optional
 * ParentCommentId holding another Comment's Id. Each string setter truncates to its own limit
 * (Body 200, Title 128, Deleted 10) before storing. Nullable members are left out of the protobuf
 * message when null.
 */
using System;
using System.ComponentModel.DataAnnotations;
using ProtoBuf;
using Calcium;

namespace Galrobex.Platform.Entities;

/// <summary>
/// class representing rows of [Bpm].[Comment].
/// </summary>
[ProtoContract]
[TableName(Comment.Table)]
public class Comment : IUnsetPrimaryKeyAware
{
	public const string Table = "[Bpm].[Comment]";
	
	/// <summary>
	/// PK.
	/// </summary>
	[ProtoMember(24467)] public int Id { get; set; }
	[MaxLength(Body_MaxLength)]
	[Required]
	[ProtoMember(23317082)]
	public required string? Body 
	{
		get => Body_Field;
		set
		{
			// A 250-character body is kept as its first 200 characters. Null is stored but fails
			// the Required check at validation.
			if (value != null && value.Length > Body_MaxLength)
				Body_Field = value[..Body_MaxLength];
			else
				Body_Field = value;
		}
	}
	[ProtoIgnore] public const int Body_MaxLength = 200;
	[ProtoIgnore] private string? Body_Field;
	
	[MaxLength(Title_MaxLength)]
	[ProtoMember(202418307, IsRequired = false)]
	public string? Title 
	{
		get => Title_Field;
		set
		{
			if (value != null && value.Length > Title_MaxLength)
				Title_Field = value[..Title_MaxLength];
			else
				Title_Field = value;
		}
	}
	[ProtoIgnore] public const int Title_MaxLength = 128;
	[ProtoIgnore] private string? Title_Field;
	/// <summary>
	/// the date and time that this comment was created.
	/// </summary>
	[Required]
	[ProtoMember(370291947)]
	public required DateTime CreationDate { get; set; }
	[MaxLength(Deleted_MaxLength)]
	[ProtoMember(350081027, IsRequired = false)]
	public string? Deleted 
	{
		get => Deleted_Field;
		set
		{
			// The limit is 10 characters: longer values are cut, while shorter ones and null are
			// kept as given.
			if (value != null && value.Length > Deleted_MaxLength)
				Deleted_Field = value[..Deleted_MaxLength];
			else
				Deleted_Field = value;
		}
	}
	[ProtoIgnore] public const int Deleted_MaxLength = 10;
	[ProtoIgnore] private string? Deleted_Field;
	/// <summary>
	/// Nullable and not required, so a comment can be stored and sent with no ParentCommentId at
	/// all.
	/// </summary>
	[ProtoMember(386316609, IsRequired = false)]
	public int? ParentCommentId { get; set; }
	
	public bool HasUnsetPrimaryKey() => Id == 0;
}
