/*
 * Maps a qualification row with a name, a second name column marked as a result column included in
 * automatic selects, a creation date, the creating user's id and a public Guid. Both name columns
 * cap input at 64 characters through their setters. HasUnsetPrimaryKey is true while Id is 0.
 */
using System.ComponentModel.DataAnnotations;
using ProtoBuf;

namespace Galrobex.Platform.Entities;

[TableName(Table)]
[ProtoContract()]
public class Qualification: IUnsetPrimaryKeyAware
{
	/// <summary>
	/// The table to which this entity maps.
	/// </summary>
	public const string Table = "[Bpm].[Qualification]";
	
	#nullable disable
	public Qualification()
	{
	}
	#nullable enable
	
	[ProtoIgnore()]
	public const int QualificationName_MaxLength = 64;
	[ProtoIgnore()]
	private string QualificationName_Field = default!;
	[ProtoIgnore()]
	public const int QualificationNameLower_MaxLength = 64;
	[ProtoIgnore()]
	private string QualificationNameLower_Field = default!;
	

	/// <summary>
	/// Primary key.
	/// </summary>
	#nullable disable
	[ProtoMember(24467)]
	public int Id { get; set; }
	/// <summary>
	/// May not exceed <see cref="Qualification.QualificationName_MaxLength"/> characters.
	/// </summary>
	#nullable restore
	[MaxLength(64)]
	[Required()]
	[ProtoMember(16027082)]
	public required string QualificationName
	{
		get
		{
			return QualificationName_Field;
		}
		set
		{
			// A name of 80 characters keeps its first 64, while null and shorter values pass
			// through. QualificationNameLower applies the same rule.
			if
			(
				value is not null
				&& value.Length > Qualification.QualificationName_MaxLength
			)
				QualificationName_Field = value.Substring(0, Qualification.QualificationName_MaxLength);
			else
				QualificationName_Field = value;
		}
	}
	/// <summary>
	/// May not exceed <see cref="Qualification.QualificationNameLower_MaxLength"/> characters. Longer values will be truncated according to database conventions.
	/// </summary>
	#nullable disable
	[MaxLength(64)]
	[ResultColumn(IncludeInAutoSelect.Yes)]
	[ProtoMember(67096324)]
	public string? QualificationNameLower
	{
		get
		{
			return QualificationNameLower_Field;
		}
		set
		{
			if
			(
				value is not null
				&& value.Length > Qualification.QualificationNameLower_MaxLength
			)
				QualificationNameLower_Field = value.Substring(0, Qualification.QualificationNameLower_MaxLength);
			else
				QualificationNameLower_Field = value;
		}
	}
	/// <summary>
	/// CreationDate carries the same protobuf tag as CreationDate in the other entities, so
	/// same-named members share tags across classes. Tags must stay fixed once data has been
	/// serialized with them.
	/// </summary>
	[Required()]
	#nullable restore
	[ProtoMember(370291947)]
	public required System.DateTime CreationDate { get; set; }
	[Required()]
	[ProtoMember(303896258)]
	public required int CreatorUserId { get; set; }
	#nullable disable
	[Required()]
	[ProtoMember(52109985)]
	public required System.Guid PublicId { get; set; }
	#nullable enable
	
	public bool HasUnsetPrimaryKey()
	{
		return
			Id is 0;
	}
	
	#nullable disable
}
