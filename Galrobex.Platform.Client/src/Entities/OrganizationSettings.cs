/*
 * Maps one setting row of an organization: a setting id, a key of up to 128 characters, and a
 * second key column marked as a result column included in automatic selects. The PrimaryKey
 * attribute names OrganizationId with auto-increment off, so the caller supplies it.
 * HasUnsetPrimaryKey checks that column alone, not SettingId.
 */
using System.ComponentModel.DataAnnotations;
using ProtoBuf;

namespace Galrobex.Platform.Entities;

[TableName(Table)]
[PrimaryKey(nameof(OrganizationId), AutoIncrement = false)]
[ProtoContract()]
public class OrganizationSettings: IUnsetPrimaryKeyAware
{
	/// <summary>
	/// The table to which this entity maps.
	/// </summary>
	public const string Table = "[Bpm].[OrganizationSettings]";
	
	#nullable disable
	public OrganizationSettings()
	{
	}
	#nullable enable
	
	[ProtoIgnore()]
	public const int SettingKey_MaxLength = 128;
	[ProtoIgnore()]
	private string SettingKey_Field = default!;
	[ProtoIgnore()]
	public const int SettingKeyLower_MaxLength = 128;
	[ProtoIgnore()]
	private string SettingKeyLower_Field = default!;
	

	/// <summary>
	/// Primary key.
	/// </summary>
	[Required()]
	#nullable disable
	[ProtoMember(532401578)]
	public required int OrganizationId { get; set; }
	#nullable restore
	/// <summary>
	/// SettingId is an int accepted as given, and it plays no part in the unset-key check.
	/// </summary>
	[Required()]
	[ProtoMember(81792315)]
	public required int SettingId { get; set; }
	/// <summary>
	/// May not exceed <see cref="OrganizationSettings.SettingKey_MaxLength"/> characters.
	/// </summary>
	#nullable disable
	[MaxLength(128)]
	[Required()]
	[ProtoMember(388079981)]
	public required string SettingKey
	{
		get
		{
			return SettingKey_Field;
		}
		set
		{
			// An over-long key keeps its first 128 characters, so a 200-character input stores
			// 128, and null passes through. SettingKeyLower applies the same rule with its own
			// constant.
			if
			(
				value is not null
				&& value.Length > OrganizationSettings.SettingKey_MaxLength
			)
				SettingKey_Field = value.Substring(0, OrganizationSettings.SettingKey_MaxLength);
			else
				SettingKey_Field = value;
		}
	}
	/// <summary>
	/// May not exceed <see cref="OrganizationSettings.SettingKeyLower_MaxLength"/> characters. Longer values will be truncated according to database conventions.
	/// </summary>
	#nullable restore
	[MaxLength(128)]
	[ResultColumn(IncludeInAutoSelect.Yes)]
	[ProtoMember(70027587)]
	public string? SettingKeyLower
	{
		get
		{
			return SettingKeyLower_Field;
		}
		set
		{
			if
			(
				value is not null
				&& value.Length > OrganizationSettings.SettingKeyLower_MaxLength
			)
				SettingKeyLower_Field = value.Substring(0, OrganizationSettings.SettingKeyLower_MaxLength);
			else
				SettingKeyLower_Field = value;
		}
	}
	#nullable enable
	
	/// <summary>
	/// True while OrganizationId is 0.
	/// </summary>
	public bool HasUnsetPrimaryKey()
	{
		return
			OrganizationId is 0;
	}
	
	#nullable disable
}
