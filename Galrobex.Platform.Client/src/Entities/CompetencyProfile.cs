/*
 * Keeps one summary text per user. UserId is the caller-supplied primary key, so a user can have
 * at most one profile row, and 0 counts as unset.
 */
using System.ComponentModel.DataAnnotations;
using ProtoBuf;
using Calcium;

namespace Galrobex.Platform.Entities;

/// <summary>
/// class representing rows of [Bpm].[CompetencyProfile], which 
/// describes a profile that is used to represent a user for the
/// purposes of AI recognition of their skills.
/// </summary>
[ProtoContract]
[TableName(CompetencyProfile.Table)]
[PrimaryKey(nameof(UserId), AutoIncrement = false)]
public class CompetencyProfile : IUnsetPrimaryKeyAware
{
	public const string Table = "[Bpm].[CompetencyProfile]";
	
	[Required]
	[ProtoMember(406809920)]
	public required int UserId { get; set; }
	[MaxLength(Summary_MaxLength)]
	[Required]
	[ProtoMember(163202962)]
	public required string Summary 
	{
		get => Summary_Field;
		set
		{
			// Summaries beyond 512 characters keep their first 512, so longer input is shortened
			// without any error.
			if (value != null && value.Length > Summary_MaxLength)
				Summary_Field = value[..Summary_MaxLength];
			else
				Summary_Field = value;
		}
	}
	[ProtoIgnore] public const int Summary_MaxLength = 512;
	[ProtoIgnore] private string Summary_Field = default!;
	
	public bool HasUnsetPrimaryKey() => UserId == 0;
}
