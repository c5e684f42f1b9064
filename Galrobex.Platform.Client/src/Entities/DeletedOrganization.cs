/*
 * Marks an organization for deletion, keyed by the organization's own id rather than an
 * auto-number. That allows at most one pending-deletion row per organization. The organization's
 * name, the deletion date and the deleting user are copied into the row, so it still describes
 * what is being removed.
 */
using System;
using System.ComponentModel.DataAnnotations;
using ProtoBuf;
using Calcium;

namespace Galrobex.Platform.Entities;

/// <summary>
/// class representing rows of [Bpm].[DeletedOrganization], which represents
/// an organization that has been marked for deletion.
/// <para />This is used to track the galrobex.server contents that are to be deleted.
/// </summary>
[ProtoContract]
[TableName(Table)]
[PrimaryKey(nameof(OrganizationId), AutoIncrement = false)]
public class DeletedOrganization : IUnsetPrimaryKeyAware
{
	public const string Table = "[Bpm].[DeletedOrganization]";
	
	[Required]
	[ProtoMember(532401578)]
	public required int OrganizationId { get; set; }
	
	[MaxLength(OrganizationName_MaxLength)]
	[Required] // NB: duplicated because the parent database record may be removed.
	[ProtoMember(82075)]
	public required string OrganizationName 
	{
		get => OrganizationName_Field;
		set
		{
			// Names past 128 characters are stored as their first 128, so the copy may be shorter
			// than the original name.
			if (value != null && value.Length > OrganizationName_MaxLength)
				OrganizationName_Field = value[..OrganizationName_MaxLength];
			else
				OrganizationName_Field = value;
		}
	}
	[ProtoIgnore] public const int OrganizationName_MaxLength = 128;
	[ProtoIgnore] private string OrganizationName_Field = default!;
	/// <summary>
	/// The date that the Organization was marked for deletion
	/// </summary>
	[Required]
	[ProtoMember(221944406)]
	public required DateTime DeletionDate { get; set; }
	[Required]
	[ProtoMember(288726648)]
	public required int DeleterUserId { get; set; }
	
	public bool HasUnsetPrimaryKey() => OrganizationId == 0;
}
