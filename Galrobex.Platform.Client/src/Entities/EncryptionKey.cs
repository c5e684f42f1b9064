/*
 * Stores a data key in sealed form with the id of the master key that sealed it, its IV, its
 * authentication tag and a public GUID. EncryptedData rows reference it through EncryptionKeyId.
 * The Id is a long that is 0 until the row is stored.
 */
using System;
using System.ComponentModel.DataAnnotations;
using Calcium;
using ProtoBuf;

namespace Galrobex.Platform.Entities;

/// <summary>
/// class representing rows of [Bpm].[EncryptionKey], which 
/// describes an encrypted data key that is sealed by a master key.
/// </summary>
[ProtoContract]
[TableName(EncryptionKey.Table)]
public class EncryptionKey : IUnsetPrimaryKeyAware
{
	public const string Table = "[Bpm].[EncryptionKey]";
	[ProtoMember(24467)] public long Id { get; set; }
	
	[Required]
	[ProtoMember(52109985)]
	public required Guid PublicId { get; set; }
	[Required]
	[ProtoMember(470295044)]
	public required int MasterKeyId { get; set; }
	/// <summary>
	/// The 32-byte limit is a validation attribute only, and the auto-property accepts an array of
	/// any length without checking or copying it.
	/// </summary>
	[MaxLength(EncryptedKey_MaxLength)]
	[Required]
	[ProtoMember(61099955)]
	public required byte[] EncryptedKey { get; set; }
	[ProtoIgnore] public const int EncryptedKey_MaxLength = 32;
	[MaxLength(IV_MaxLength)]
	[Required] // 12-byte long unique nonce
	[ProtoMember(24453)]
	public required byte[] IV { get; set; }
	[ProtoIgnore] public const int IV_MaxLength = 12;

	[MaxLength(AuthenticationTag_MaxLength)]
	[Required] // 16-byte long authentication tag
	[ProtoMember(197935789)]
	public required byte[] AuthenticationTag { get; set; }
	[ProtoIgnore] public const int AuthenticationTag_MaxLength = 16;


	/// <summary>
	/// returns whether the primary key contains a default value.
	/// </summary>
	public bool HasUnsetPrimaryKey() => Id == 0;
}
