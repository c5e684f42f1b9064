/*
 * Links a system configuration entry to an EncryptedData row. SystemConfigurationId is the
 * caller-supplied key, so each configuration entry maps to at most one encrypted payload, which
 * EncryptedDataId and PublicId identify. PublicId shares its protobuf field number with
 * EncryptedData.PublicId.
 */
using System;
using System.ComponentModel.DataAnnotations;
using ProtoBuf;
using Calcium;

namespace Galrobex.Platform.Entities;

/// <summary>
/// class representing mapping rows of [Bpm].[EncryptedSystemSetting], which
/// allows a <see cref="EncryptedData"/> instance to be associated with a
/// <see cref="SystemConfiguration"/> key/value pair, so that it will exist
/// in an encrypted format at rest within the database.
/// </summary>
[ProtoContract]
[TableName(EncryptedSystemSetting.Table)]
[PrimaryKey(nameof(SystemConfigurationId), AutoIncrement = false)]
public class EncryptedSystemSetting : IUnsetPrimaryKeyAware
{
	/// <summary>
    /// The name of this database table.
    /// </summary>
	public const string Table = "[Bpm].[EncryptedSystemSetting]";
	[Required]
	[ProtoMember(328920749)]
	public required int SystemConfigurationId { get; set; }
	[Required]
	[ProtoMember(32186425)]
	public required int EncryptedDataId { get; set; }
	
	[Required]
	[ProtoMember(52109985)]
	public required Guid PublicId { get; set; }

	/// <summary>
	/// Treats 0, the int default, as meaning no key has been supplied yet.
	/// </summary>
	public bool HasUnsetPrimaryKey() => SystemConfigurationId == 0;
}
