/*
 * Maps a refresh token row for a user and an installation: a revoked flag, an expiration date, a
 * creation date, and a hash and salt stored as byte arrays. HasUnsetPrimaryKey is true while the
 * long Id is 0.
 */
using System.ComponentModel.DataAnnotations;
using ProtoBuf;

namespace Galrobex.Platform.Entities;

[TableName(Table)]
[ProtoContract()]
public class RefreshToken: IUnsetPrimaryKeyAware
{
	/// <summary>
	/// The table to which this entity maps.
	/// </summary>
	public const string Table = "[Bpm].[RefreshToken]";
	
	#nullable disable
	public RefreshToken()
	{
	}
	#nullable enable
	
	[ProtoIgnore()]
	public const int Hash_MaxLength = 32;
	[ProtoIgnore()]
	public const int Salt_MaxLength = 16;
	

	/// <summary>
	/// Primary key.
	/// </summary>
	#nullable disable
	[ProtoMember(24467)]
	public long Id { get; set; }
	[Required()]
	#nullable restore
	[ProtoMember(406809920)]
	public required int UserId { get; set; }
	[Required()]
	[ProtoMember(436626063)]
	public required bool Revoked { get; set; }
	[Required()]
	#nullable disable
	[ProtoMember(253761274)]
	public required System.DateTime ExpirationDate { get; set; }
	/// <summary>
	/// Byte arrays have no truncating setter, so the 32- and 16-byte limits are stated only by
	/// Hash_MaxLength, Salt_MaxLength and the MaxLength attributes.
	/// </summary>
	[MaxLength(32)]
	[Required()]
	[ProtoMember(23482822)]
	public required byte[] Hash { get; set; }
	[MaxLength(16)]
	[Required()]
	[ProtoMember(23810318)]
	public required byte[] Salt { get; set; }
	[Required()]
	#nullable restore
	[ProtoMember(370291947)]
	public required System.DateTime CreationDate { get; set; }
	[Required()]
	[ProtoMember(321450109)]
	public required System.Guid InstallationPublicId { get; set; }
	#nullable enable
	
	public bool HasUnsetPrimaryKey()
	{
		return
			Id is 0;
	}
	
	#nullable disable
}
