/*
 * Describes one billing cycle by a byte id and a text literal. The caller supplies the id, and 0
 * counts as unset, so the usable ids run from 1 to 255.
 */
using System.ComponentModel.DataAnnotations;
using Calcium;
using ProtoBuf;

namespace Galrobex.Platform.Entities;

/// <summary>
/// class representing rows of [Bpm].[BillingCycle], which 
/// identifies a cyclical time frame that a user should be billed on.
/// </summary>
[ProtoContract]
[TableName(BillingCycle.Table)]
[PrimaryKey(nameof(Id), AutoIncrement = false)]
public class BillingCycle : IUnsetPrimaryKeyAware
{
	public const string Table = "[Bpm].[BillingCycle]";
	
	[Required]
	[ProtoMember(24467)]
	public required byte Id { get; set; }
	[MaxLength(Literal_MaxLength)]
	[Required]
	[ProtoMember(55820447)]
	public required string? Literal 
	{
		get => Literal_Field;
		set
		{
			// Literals over 64 characters keep their first 64. Null is stored as is, though the
			// Required attribute then fails at validation.
			if (value != null && value.Length > Literal_MaxLength)
				Literal_Field = value[..Literal_MaxLength];
			else
				Literal_Field = value;
		}
	}
	[ProtoIgnore] public const int Literal_MaxLength = 64;
	[ProtoIgnore] private string? Literal_Field;
	
	public bool HasUnsetPrimaryKey() => Id == 0;
}
