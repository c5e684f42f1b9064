/*
 * Describes an external user with a caller-supplied long Id, two Guids, an organization, and byte
 * type and role ids. The byte ids match the byte keys of ExternalUserType and ExternalUserRole.
 */
#nullable enable

namespace Galrobex.Platform.Entities;

/// <summary>
/// Table ExternalUser [Bpm.Chat].[ExternalUser]
/// </summary>
[PrimaryKey(nameof(Id), AutoIncrement = false)]
[TableName("[Bpm.Chat].[ExternalUser]")]
[ProtoBuf.ProtoContract]
public class ExternalUser : IUnsetPrimaryKeyAware
{
	public const string Table = "[Bpm.Chat].[ExternalUser]";

	[ProtoBuf.ProtoMember(24467)]
	[Required]
	public required long Id { get; set; }

	/// <summary>
	/// This Guid differs from the long ExternalUserId used by EpisodicMemoryOfExternalUser. That
	/// long value corresponds to Id here.
	/// </summary>
	[ProtoBuf.ProtoMember(516002286)]
	[Required]
	public required Guid ExternalUserId { get; set; }

	[ProtoBuf.ProtoMember(52109985)]
	[Required]
	public required Guid PublicId { get; set; }

	[ProtoBuf.ProtoMember(532401578)]
	[Required]
	public required int OrganizationId { get; set; }

	[ProtoBuf.ProtoMember(309856327)]
	[Required]
	public required byte ExternalUserTypeId { get; set; }

	[ProtoBuf.ProtoMember(243243651)]
	[Required]
	public required byte ExternalUserRoleId { get; set; }

	/// <summary>
	/// The key is unset while Id is zero, even when the Guids are filled.
	/// </summary>
	public bool HasUnsetPrimaryKey() => Id == 0;
}
