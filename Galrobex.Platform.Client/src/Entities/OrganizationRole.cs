/*
 * Maps an organization role row keyed by a short Id that the caller assigns, since the PrimaryKey
 * attribute turns auto-increment off. Literal is required, and LiteralLower is a nullable result
 * column included in automatic selects. Both setters cut values to 64 characters, and nothing here
 * derives one column from the other.
 */
using System.ComponentModel.DataAnnotations;
using ProtoBuf;

namespace Galrobex.Platform.Entities;

[TableName(Table)]
[PrimaryKey(nameof(Id), AutoIncrement = false)]
[ProtoContract()]
public class OrganizationRole: IUnsetPrimaryKeyAware
{
	/// <summary>
	/// The table to which this entity maps.
	/// </summary>
	public const string Table = "[Bpm].[OrganizationRole]";
	
	#nullable disable
	public OrganizationRole()
	{
	}
	#nullable enable
	
	[ProtoIgnore()]
	public const int Literal_MaxLength = 64;
	[ProtoIgnore()]
	private string Literal_Field = default!;
	[ProtoIgnore()]
	public const int LiteralLower_MaxLength = 64;
	[ProtoIgnore()]
	private string LiteralLower_Field = default!;
	

	/// <summary>
	/// Primary key.
	/// </summary>
	[Required()]
	#nullable disable
	[ProtoMember(24467)]
	public required short Id { get; set; }
	/// <summary>
	/// May not exceed <see cref="OrganizationRole.Literal_MaxLength"/> characters.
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
			// A 65-character literal keeps its first 64 characters, while null and shorter values
			// are stored as given. LiteralLower uses the same rule.
			if
			(
				value is not null
				&& value.Length > OrganizationRole.Literal_MaxLength
			)
				Literal_Field = value.Substring(0, OrganizationRole.Literal_MaxLength);
			else
				Literal_Field = value;
		}
	}
	/// <summary>
	/// May not exceed <see cref="OrganizationRole.LiteralLower_MaxLength"/> characters. Longer values will be truncated according to database conventions.
	/// </summary>
	#nullable disable
	[MaxLength(64)]
	[ResultColumn(IncludeInAutoSelect.Yes)]
	[ProtoMember(46668106)]
	public string? LiteralLower
	{
		get
		{
			return LiteralLower_Field;
		}
		set
		{
			if
			(
				value is not null
				&& value.Length > OrganizationRole.LiteralLower_MaxLength
			)
				LiteralLower_Field = value.Substring(0, OrganizationRole.LiteralLower_MaxLength);
			else
				LiteralLower_Field = value;
		}
	}
	#nullable enable
	
	/// <summary>
	/// Returns true only while the short Id is 0, so callers that rely on this check cannot use 0
	/// as an assigned role key.
	/// </summary>
	public bool HasUnsetPrimaryKey()
	{
		return
			Id is 0;
	}
	
	#nullable disable
}
