/*
 * Maps an organization row: identifiers, a row timestamp, two name columns, and owner, encryption
 * key, toolset and state references. Timestamp and OrganizationNameLower are marked as result
 * columns included in automatic selects. Nothing in this class derives OrganizationNameLower from
 * OrganizationName. Both name setters cap input at 128 characters, and HasUnsetPrimaryKey is true
 * while Id is 0.
 */
using System.ComponentModel.DataAnnotations;
using ProtoBuf;

namespace Galrobex.Platform.Entities;

[TableName(Table)]
[ProtoContract()]
public class Organization: IUnsetPrimaryKeyAware
{
	/// <summary>
	/// The table to which this entity maps.
	/// </summary>
	public const string Table = "[Bpm].[Organization]";
	
	#nullable disable
	public Organization()
	{
	}
	#nullable enable
	
	[ProtoIgnore()]
	public const int OrganizationNameLower_MaxLength = 128;
	[ProtoIgnore()]
	private string OrganizationNameLower_Field = default!;
	[ProtoIgnore()]
	public const int OrganizationName_MaxLength = 128;
	[ProtoIgnore()]
	private string OrganizationName_Field = default!;
	

	/// <summary>
	/// Primary key.
	/// </summary>
	#nullable disable
	[ProtoMember(24467)]
	public int Id { get; set; }
	[Required()]
	[ProtoMember(52109985)]
	public required System.Guid PublicId { get; set; }
	#nullable restore
	/// <summary>
	/// Timestamp is a nullable byte array marked as a result column included in automatic selects,
	/// and no code in this class assigns it.
	/// </summary>
	[ResultColumn(IncludeInAutoSelect.Yes)]
	[ProtoMember(223638211)]
	public byte[]? Timestamp { get; set; }
	/// <summary>
	/// May not exceed <see cref="Organization.OrganizationNameLower_MaxLength"/> characters. Longer values will be truncated according to database conventions.
	/// </summary>
	[MaxLength(128)]
	[ResultColumn(IncludeInAutoSelect.Yes)]
	[ProtoMember(292294512)]
	public string? OrganizationNameLower
	{
		get
		{
			return OrganizationNameLower_Field;
		}
		set
		{
			// Both name setters apply the same 128-character cut. A 130-character name keeps its
			// first 128 characters, and null passes through.
			if
			(
				value is not null
				&& value.Length > Organization.OrganizationNameLower_MaxLength
			)
				OrganizationNameLower_Field = value.Substring(0, Organization.OrganizationNameLower_MaxLength);
			else
				OrganizationNameLower_Field = value;
		}
	}
	/// <summary>
	/// May not exceed <see cref="Organization.OrganizationName_MaxLength"/> characters. Longer values will be truncated according to database conventions.
	/// </summary>
	#nullable disable
	[MaxLength(128)]
	[Required()]
	[ProtoMember(82075)]
	public required string OrganizationName
	{
		get
		{
			return OrganizationName_Field;
		}
		set
		{
			if
			(
				value is not null
				&& value.Length > Organization.OrganizationName_MaxLength
			)
				OrganizationName_Field = value.Substring(0, Organization.OrganizationName_MaxLength);
			else
				OrganizationName_Field = value;
		}
	}
	/// <summary>
	/// The remaining flag and reference columns are plain required values with no range checks in
	/// this class.
	/// </summary>
	[Required()]
	#nullable restore
	[ProtoMember(245098194)]
	public required bool OrganizationNameSystemGenerated { get; set; }
	[Required()]
	[ProtoMember(151092803)]
	public required int OwnerUserId { get; set; }
	[Required()]
	[ProtoMember(230911240)]
	public required long EncryptionKeyId { get; set; }
	[Required()]
	[ProtoMember(307450929)]
	public required int ToolsetId { get; set; }
	[Required()]
	[ProtoMember(436532035)]
	public required short OrganizationStateId { get; set; }
	#nullable enable
	
	/// <summary>
	/// Returns true only while Id is 0, the default of an int.
	/// </summary>
	public bool HasUnsetPrimaryKey()
	{
		return
			Id is 0;
	}
	
	#nullable disable
}
