/*
 * Maps an organization group row made of an int Id and a Literal text of at most 64 characters.
 * The PrimaryKey attribute turns auto-increment off, so the caller assigns Id, which is also
 * marked required.
 */
using System.ComponentModel.DataAnnotations;
using ProtoBuf;

namespace Galrobex.Platform.Entities;

[TableName(Table)]
[PrimaryKey(nameof(Id), AutoIncrement = false)]
[ProtoContract()]
public class OrganizationGroup: IUnsetPrimaryKeyAware
{
	/// <summary>
	/// The table to which this entity maps.
	/// </summary>
	public const string Table = "[Bpm].[OrganizationGroup]";
	
	#nullable disable
	public OrganizationGroup()
	{
	}
	#nullable enable
	
	[ProtoIgnore()]
	public const int Literal_MaxLength = 64;
	[ProtoIgnore()]
	private string Literal_Field = default!;
	

	/// <summary>
	/// Primary key.
	/// </summary>
	[Required()]
	#nullable disable
	[ProtoMember(24467)]
	public required int Id { get; set; }
	/// <summary>
	/// May not exceed <see cref="OrganizationGroup.Literal_MaxLength"/> characters.
	/// </summary>
	#nullable restore
	[MaxLength(64)]
	[Required()]
	[ProtoMember(55820447)]
	public required string Literal
	{
		get
		{
			return Literal_Field;
		}
		set
		{
			// A value longer than 64 characters keeps its first 64, while shorter values and null
			// are stored unchanged.
			if
			(
				value is not null
				&& value.Length > OrganizationGroup.Literal_MaxLength
			)
				Literal_Field = value.Substring(0, OrganizationGroup.Literal_MaxLength);
			else
				Literal_Field = value;
		}
	}
	#nullable enable
	
	/// <summary>
	/// An Id of 0 always reads as unset, even when it was assigned on purpose.
	/// </summary>
	public bool HasUnsetPrimaryKey()
	{
		return
			Id is 0;
	}
	
	#nullable disable
}
