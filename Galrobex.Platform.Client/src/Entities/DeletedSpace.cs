/*
 * Same shape as the organization deletion record, but for a space. It is keyed by the
 * caller-supplied SpaceId, one row per space, with the space name, deletion date and deleting user
 * copied in. DeletionDate and DeleterUserId reuse the protobuf field numbers used in
 * DeletedOrganization.
 */
using System;
using System.ComponentModel.DataAnnotations;
using ProtoBuf;
using Calcium;

namespace Galrobex.Platform.Entities;

/// <summary>
/// class representing rows of [Bpm].[DeletedSpace], which represents
/// a space that has been marked for deletion.
/// <para />This is used to track the galrobex.server contents that are to be deleted.
/// </summary>
[ProtoContract]
[TableName(Table)]
[PrimaryKey(nameof(SpaceId), AutoIncrement = false)]
public class DeletedSpace : IUnsetPrimaryKeyAware
{
	public const string Table = "[Bpm].[DeletedSpace]";
	
	[Required]
	[ProtoMember(8679597)]
	public required int SpaceId { get; set; }
	
	[MaxLength(SpaceName_MaxLength)]
	[Required] // NB: duplicated because the parent database record may be removed.
	[ProtoMember(288175708)]
	public required string SpaceName 
	{
		get => SpaceName_Field;
		set
		{
			// The space name limit is 64 characters, half the organization name's 128, so a longer
			// name is cut to its first 64.
			if (value != null && value.Length > SpaceName_MaxLength)
				SpaceName_Field = value[..SpaceName_MaxLength];
			else
				SpaceName_Field = value;
		}
	}
	[ProtoIgnore] public const int SpaceName_MaxLength = 64;
	[ProtoIgnore] private string SpaceName_Field = default!;
	/// <summary>
	/// The date that the Space was marked for deletion
	/// </summary>
	[Required]
	[ProtoMember(221944406)]
	public required DateTime DeletionDate { get; set; }
	[Required]
	[ProtoMember(288726648)]
	public required int DeleterUserId { get; set; }
	
	public bool HasUnsetPrimaryKey() => SpaceId == 0;
}
