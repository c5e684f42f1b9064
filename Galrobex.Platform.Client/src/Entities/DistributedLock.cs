/*
 * Represents one named lock row, where the name itself is the primary key and CreationDate records
 * when the row was made. Because the key is a string, HasUnsetPrimaryKey tests for null rather
 * than zero.
 */
using System;
using System.ComponentModel.DataAnnotations;
using ProtoBuf;
using Calcium;

namespace Galrobex.Platform.Entities;

/// <summary>
/// class representing rows of [Bpm].[DistributedLock], which 
/// describes locks that may be taken out to coordinate the
/// state of server nodes.
/// </summary>
[ProtoContract]
[TableName(DistributedLock.Table)]
[PrimaryKey(nameof(LockName), AutoIncrement = false)]
public class DistributedLock : IUnsetPrimaryKeyAware
{
	public const string Table = "[Bpm].[DistributedLock]";
	
	[MaxLength(LockName_MaxLength)]
	[Required]
	[ProtoMember(130778004)]
	public required string LockName 
	{
		get => LockName_Field;
		set
		{
			// Names are cut to 128 characters, so two lock names that agree in their first 128
			// characters map to the same key and therefore the same lock.
			if (value != null && value.Length > LockName_MaxLength)
				LockName_Field = value[..LockName_MaxLength];
			else
				LockName_Field = value;
		}
	}
	[ProtoIgnore] public const int LockName_MaxLength = 128;
	[ProtoIgnore] private string LockName_Field = default!;
	
	[Required]
	[ProtoMember(370291947)]
	public required DateTime CreationDate { get; set; }
	
	/// <summary>
	/// returns whether the primary key contains a default value.
	/// </summary>
	public bool HasUnsetPrimaryKey() => LockName == null;
}
