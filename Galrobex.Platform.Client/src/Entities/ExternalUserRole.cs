/*
 * A lookup row pairing a caller-assigned byte Id with a required RoleName of at most 64
 * characters. ExternalUser.ExternalUserRoleId refers to this Id.
 */
#nullable enable

namespace Galrobex.Platform.Entities;

/// <summary>
/// Table ExternalUserRole [Bpm.Chat].[ExternalUserRole]
/// </summary>
[PrimaryKey(nameof(Id), AutoIncrement = false)]
[TableName("[Bpm.Chat].[ExternalUserRole]")]
[ProtoBuf.ProtoContract]
public class ExternalUserRole : IUnsetPrimaryKeyAware
{
	public const string Table = "[Bpm.Chat].[ExternalUserRole]";

	[ProtoBuf.ProtoIgnore]
	public const int RoleName_MaxLength = 64;

	[ProtoBuf.ProtoIgnore]
	private string RoleName_Field = null!;

	[MaxLength(64)]
	[ProtoBuf.ProtoMember(102343003)]
	[Required]
	public required string RoleName
	{
		get => RoleName_Field;
		// Overlong names are cut, not rejected: 80 characters become the first 64. Null is stored
		// as given.
		set => RoleName_Field = value is null || value.Length <= RoleName_MaxLength ? value! : value[..RoleName_MaxLength];
	}

	[ProtoBuf.ProtoMember(24467)]
	[Required]
	public required byte Id { get; set; }

	/// <summary>
	/// Zero is the unset marker, so real roles use Ids 1 to 255.
	/// </summary>
	public bool HasUnsetPrimaryKey() => Id == 0;
}
