/*
 * Holds one sealed payload: the ciphertext bytes and a type id. It also holds the id of the key
 * used (a long, matching EncryptionKey.Id), an IV, an authentication tag, a public GUID and a hash
 * over data and that GUID. The byte arrays carry MaxLength limits of 12, 16 and 32 that only
 * validation checks; unlike the string members elsewhere, nothing here truncates them.
 */
using System;
using System.ComponentModel.DataAnnotations;
using ProtoBuf;
using Calcium;

namespace Galrobex.Platform.Entities;

/// <summary>
/// class representing rows of [Bpm].[EncryptedData], which is a standard encryption/decryption data bag
/// table that can be used to seal/open messages for other entities.
/// </summary>
[ProtoContract]
[TableName(Table)]
public class EncryptedData : IUnsetPrimaryKeyAware
{
	public const string Table = "[Bpm].[EncryptedData]";
	
	[ProtoMember(24467)] public int Id { get; set; }
	
	[Required]
	[ProtoMember(370291947)]
	public required DateTime CreationDate { get; set; }
	[Required]
	[ProtoMember(190408964)]
	public required byte[] EncryptedBytes { get; set; }
	[Required]
	[ProtoMember(238903698)]
	public required int EncryptedDataTypeId { get; set; }
	[Required]
	[ProtoMember(230911240)]
	public required long EncryptionKeyId { get; set; }
	/// <summary>
	/// A longer array is stored in full and only reported by validation, while a shorter one passes
	/// MaxLength.
	/// </summary>
	[MaxLength(IV_MaxLength)]
	[Required]
	[ProtoMember(24453)]
	public required byte[] IV { get; set; }
	[ProtoIgnore] public const int IV_MaxLength = 12;
	
	[MaxLength(AuthenticationTag_MaxLength)]
	[Required]
	[ProtoMember(197935789)]
	public required byte[] AuthenticationTag { get; set; }
	[ProtoIgnore] public const int AuthenticationTag_MaxLength = 16;
	[Required]
	[ProtoMember(52109985)]
	public required Guid PublicId { get; set; }
	[MaxLength(HashOfDataAndPublicId_MaxLength)]
	[Required]
	[ProtoMember(453212220)]
	public required byte[] HashOfDataAndPublicId { get; set; }
	[ProtoIgnore] public const int HashOfDataAndPublicId_MaxLength = 32;
	
	public bool HasUnsetPrimaryKey() => Id == 0;
}
