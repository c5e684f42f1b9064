/*
 * Maps an organization state row made of a caller-assigned short Id and a Literal of up to 64
 * characters. The PrimaryKey attribute turns auto-increment off.
 */
using System.ComponentModel.DataAnnotations;
using ProtoBuf;

namespace Galrobex.Platform.Entities;

[TableName(Table)]
[PrimaryKey(nameof(Id), AutoIncrement = false)]
[ProtoContract()]
public class OrganizationState: IUnsetPrimaryKeyAware
{
	/// <summary>
	/// The table to which this entity maps.
	/// </summary>
	public const string Table = "[Bpm].[OrganizationState]";
	
	#nullable disable
	public OrganizationState()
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
	public required short Id { get; set; }
	/// <summary>
	/// May not exceed <see cref="OrganizationState.Literal_MaxLength"/> characters.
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
			// Values longer than 64 characters keep their first 64, while null and shorter strings
			// are stored unchanged.
			if
			(
				value is not null
				&& value.Length > OrganizationState.Literal_MaxLength
			)
				Literal_Field = value.Substring(0, OrganizationState.Literal_MaxLength);
			else
				Literal_Field = value;
		}
	}
	#nullable enable
	
	/// <summary>
	/// Returns true only while Id is 0, the default of a short.
	/// </summary>
	public bool HasUnsetPrimaryKey()
	{
		return
			Id is 0;
	}
	
	#nullable disable
}
