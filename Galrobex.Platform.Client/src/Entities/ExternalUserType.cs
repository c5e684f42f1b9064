/*
 * A lookup row pairing a caller-assigned byte Id with a required TypeName of at most 64
 * characters. ExternalUser.ExternalUserTypeId refers to this Id.
 */
#nullable enable

namespace Galrobex.Platform.Entities;

/// <summary>
/// Table ExternalUserType [Bpm.Chat].[ExternalUserType]
/// </summary>
[PrimaryKey(nameof(Id), AutoIncrement = false)]
[TableName("[Bpm.Chat].[ExternalUserType]")]
[ProtoBuf.ProtoContract]
public class ExternalUserType : IUnsetPrimaryKeyAware
{
	public const string Table = "[Bpm.Chat].[ExternalUserType]";

	[ProtoBuf.ProtoIgnore]
	public const int TypeName_MaxLength = 64;

	[ProtoBuf.ProtoIgnore]
	private string TypeName_Field = null!;

	[MaxLength(64)]
	[ProtoBuf.ProtoMember(229486110)]
	[Required]
	public required string TypeName
	{
		get => TypeName_Field;
		// Overlong names are cut, not rejected: 100 characters become the first 64. Null is stored
		// as given.
		set => TypeName_Field = value is null || value.Length <= TypeName_MaxLength ? value! : value[..TypeName_MaxLength];
	}

	[ProtoBuf.ProtoMember(24467)]
	[Required]
	public required byte Id { get; set; }

	/// <summary>
	/// Zero is the unset marker, so real types use Ids 1 to 255.
	/// </summary>
	public bool HasUnsetPrimaryKey() => Id == 0;
}
