/*
 * Declares record types that each map onto one table in the Bpm schema, naming it through a Table
 * constant that the type's TableName attribute reuses. Every record serves two paths: a data layer
 * reads and writes it by column, and protobuf-net serializes it by its numeric ProtoMember tags.
 * The same tag is reused for the same member name across types, for example every Id, SpaceId,
 * PublicId and UserId. Text columns share one pattern: a public MaxLength constant, a private
 * backing field, and a setter that clips to that constant before storing. Each type implements
 * IUnsetPrimaryKeyAware by reporting whether its key member still holds zero.
 */
namespace Galrobex.Platform.Entities;

using System;
using System.ComponentModel.DataAnnotations;


#region SettingType

/// <summary>
/// Keyed by a byte Id that the caller supplies (AutoIncrement = false), so usable keys run from 1
/// to 255 and zero counts as unset.
/// </summary>
[PrimaryKey(nameof(Id), AutoIncrement = false)]
[TableName(SettingType.Table)]
[ProtoBuf.ProtoContract]
public class SettingType : IUnsetPrimaryKeyAware
{
    /// <summary>
    /// Bracketed, schema-qualified name fed to TableName, so other code can refer to
    /// SettingType.Table instead of repeating the literal.
    /// </summary>
    public const string Table = "[Bpm].[SettingType]";

    /// <summary>
    /// Tag 24467 is shared by every Id in this file. Changing a tag means payloads serialized
    /// earlier no longer fill this property when read.
    /// </summary>
    [Required]
    [ProtoBuf.ProtoMember(24467)]

    public required byte Id { get; set; }

    /// <summary>
    /// One constant drives both the MaxLength validation attribute and the setter's clipping, so
    /// changing it moves both together.
    /// </summary>
    [ProtoBuf.ProtoIgnore]
    public const int ColumnName_MaxLength = 32;

    /// <summary>
    /// Written only by the ColumnName setter, so it never holds more than 32 UTF-16 code units.
    /// </summary>
    [ProtoBuf.ProtoIgnore]
    string columnName;

    [MaxLength(ColumnName_MaxLength)]
    [Required]
    [ProtoBuf.ProtoMember(433853051)]

    public required string ColumnName
    {
        get => columnName;
        // Null passes through because null?.Length is null and the comparison is then false.
        // Longer text is cut without error: a 40-character value keeps characters 0 to 31, and
        // text of 32 or fewer is stored unchanged.
        set => columnName = value?.Length > ColumnName_MaxLength
            ? value.Substring(0, ColumnName_MaxLength)
            : value;
    }

    /// <summary>
    /// A non-nullable byte reads 0 whether it was never assigned or was set to 0, so both cases
    /// report unset.
    /// </summary>
    public bool HasUnsetPrimaryKey()
    {
        return Id == 0;
    }
}

#endregion

#region Space

/// <summary>
/// No PrimaryKey attribute here. Id is neither required nor initialised, so a new record starts at
/// 0 and HasUnsetPrimaryKey returns true until a key is assigned.
/// </summary>
[TableName(Space.Table)]
[ProtoBuf.ProtoContract]
public class Space : IUnsetPrimaryKeyAware
{
    public const string Table = "[Bpm].[Space]";

    [ProtoBuf.ProtoMember(24467)]

    public int Id { get; set; }

    /// <summary>
    /// On a value type such as Guid, the [Required] check is always met because the value cannot be
    /// null. The C# required modifier is what forces initializers to set it, and Guid.Empty still
    /// satisfies both.
    /// </summary>
    [Required]
    [ProtoBuf.ProtoMember(52109985)]

    public required Guid PublicId { get; set; }

    [ProtoBuf.ProtoIgnore]
    public const int SpaceName_MaxLength = 64;

    [ProtoBuf.ProtoIgnore]
    string spaceName;

    [MaxLength(SpaceName_MaxLength)]
    [Required]
    [ProtoBuf.ProtoMember(288175708)]

    public required string SpaceName
    {
        get => spaceName;
        // Same clipping rule with a 64 limit: a 70-character name keeps its first 64 characters.
        set => spaceName = value?.Length > SpaceName_MaxLength
            ? value.Substring(0, SpaceName_MaxLength)
            : value;
    }

    /// <summary>
    /// Has no MaxLength, no clipping and no required modifier, so it may be null or any length.
    /// </summary>
    [ProtoBuf.ProtoMember(227870571)]

    public string Description { get; set; }

    /// <summary>
    /// Carries no Required, so the caller does not have to provide it. It is a result column
    /// included in automatic selects.
    /// </summary>
    [ResultColumn(IncludeInAutoSelect.Yes)]
    [ProtoBuf.ProtoMember(223638211)]

    public byte[] Timestamp { get; set; }

    [Required]
    [ProtoBuf.ProtoMember(370291947)]

    public required DateTime CreationDate { get; set; }

    /// <summary>
    /// Owner and creator are independent required ints; nothing in this type ties them together or
    /// keeps them equal.
    /// </summary>
    [Required]
    [ProtoBuf.ProtoMember(151092803)]

    public required int OwnerUserId { get; set; }

    [Required]
    [ProtoBuf.ProtoMember(303896258)]

    public required int CreatorUserId { get; set; }

    [Required]
    [ProtoBuf.ProtoMember(532401578)]

    public required int OrganizationId { get; set; }

    [Required]
    [ProtoBuf.ProtoMember(198926182)]

    public required int StorageDirectoryId { get; set; }

    [Required]
    [ProtoBuf.ProtoMember(230911240)]

    public required long EncryptionKeyId { get; set; }

    [Required]
    [ProtoBuf.ProtoMember(307450929)]

    public required int ToolsetId { get; set; }

    [Required]
    [ProtoBuf.ProtoMember(78801765)]

    public required short SpaceStateId { get; set; }

    /// <summary>
    /// Clipped to the same 64 as SpaceName, but nothing here derives it from SpaceName. It carries
    /// no Required, so it can stay null when a record is built.
    /// </summary>
    [ProtoBuf.ProtoIgnore]
    public const int SpaceNameLower_MaxLength = 64;

    [ProtoBuf.ProtoIgnore]
    string spaceNameLower;

    [MaxLength(SpaceNameLower_MaxLength)]
    [ResultColumn(IncludeInAutoSelect.Yes)]
    [ProtoBuf.ProtoMember(110881994)]

    public string SpaceNameLower
    {
        get => spaceNameLower;
        set => spaceNameLower = value?.Length > SpaceNameLower_MaxLength
            ? value.Substring(0, SpaceNameLower_MaxLength)
            : value;
    }

    /// <summary>
    /// Only 0 counts as unset; since Id is a signed int, negative values report as set.
    /// </summary>
    public bool HasUnsetPrimaryKey()
    {
        return Id == 0;
    }
}

#endregion

#region SpaceCompetencyProfile

/// <summary>
/// Keyed by UserId alone with AutoIncrement = false, so HasUnsetPrimaryKey checks UserId rather
/// than SpaceId.
/// </summary>
[PrimaryKey(nameof(UserId), AutoIncrement = false)]
[TableName(SpaceCompetencyProfile.Table)]
[ProtoBuf.ProtoContract]
public class SpaceCompetencyProfile : IUnsetPrimaryKeyAware
{
    public const string Table = "[Bpm].[SpaceCompetencyProfile]";

    [Required]
    [ProtoBuf.ProtoMember(406809920)]

    public required int UserId { get; set; }

    [Required]
    [ProtoBuf.ProtoMember(8679597)]

    public required int SpaceId { get; set; }

    [ProtoBuf.ProtoIgnore]
    public const int Summary_MaxLength = 512;

    [ProtoBuf.ProtoIgnore]
    string summary;

    [MaxLength(Summary_MaxLength)]
    [Required]
    [ProtoBuf.ProtoMember(163202962)]

    public required string Summary
    {
        get => summary;
        // A 600-character summary keeps its first 512; null is stored as null.
        set => summary = value?.Length > Summary_MaxLength
            ? value.Substring(0, Summary_MaxLength)
            : value;
    }

    /// <summary>
    /// True and false are both valid. The required modifier only forces an explicit choice in
    /// object initializers.
    /// </summary>
    [Required]
    [ProtoBuf.ProtoMember(84347546)]

    public required bool OverridesGlobalProfile { get; set; }

    public bool HasUnsetPrimaryKey()
    {
        return UserId == 0;
    }
}

#endregion

#region SpaceEventDefinition

/// <summary>
/// The declared key is SpaceId with AutoIncrement = false. EventDefinitionId is a separate long
/// column and is not part of the declared key.
/// </summary>
[PrimaryKey(nameof(SpaceId), AutoIncrement = false)]
[TableName(SpaceEventDefinition.Table)]
[ProtoBuf.ProtoContract]
public class SpaceEventDefinition : IUnsetPrimaryKeyAware
{
    public const string Table = "[Bpm].[SpaceEventDefinition]";

    [Required]
    [ProtoBuf.ProtoMember(8679597)]

    public required int SpaceId { get; set; }

    [Required]
    [ProtoBuf.ProtoMember(70874674)]

    public required long EventDefinitionId { get; set; }

    [ProtoBuf.ProtoIgnore]
    public const int EventName_MaxLength = 32;

    [ProtoBuf.ProtoIgnore]
    string eventName;

    [MaxLength(EventName_MaxLength)]
    [Required]
    [ProtoBuf.ProtoMember(199740914)]

    public required string EventName
    {
        get => eventName;
        set => eventName = value?.Length > EventName_MaxLength
            ? value.Substring(0, EventName_MaxLength)
            : value;
    }

    [ProtoBuf.ProtoIgnore]
    public const int EventNameLower_MaxLength = 32;

    [ProtoBuf.ProtoIgnore]
    string eventNameLower;

    /// <summary>
    /// Limited to 32 like EventName but filled independently, and not marked Required.
    /// </summary>
    [MaxLength(EventNameLower_MaxLength)]
    [ResultColumn(IncludeInAutoSelect.Yes)]
    [ProtoBuf.ProtoMember(410317238)]

    public string EventNameLower
    {
        get => eventNameLower;
        set => eventNameLower = value?.Length > EventNameLower_MaxLength
            ? value.Substring(0, EventNameLower_MaxLength)
            : value;
    }

    /// <summary>
    /// Checks SpaceId, matching the declared key.
    /// </summary>
    public bool HasUnsetPrimaryKey()
    {
        return SpaceId == 0;
    }

    /// <summary>
    /// Unlike the other PublicId members, which are required and use tag 52109985, this one uses
    /// tag 1 with IsRequired = true. protobuf-net therefore always writes it, even when it is
    /// Guid.Empty. It has no required modifier.
    /// </summary>
    [ResultColumn]
    [ProtoBuf.ProtoMember(1, IsRequired = true)]
    public Guid PublicId { get; set; }
}

#endregion

#region SpaceInvitation

/// <summary>
/// Id is left at 0 for a new invitation. SpaceInvitationForNonUser and SpaceInvitationForUser below
/// are keyed by an int SpaceInvitationId of the same type.
/// </summary>
[TableName(SpaceInvitation.Table)]
[ProtoBuf.ProtoContract]
public class SpaceInvitation : IUnsetPrimaryKeyAware
{
    public const string Table = "[Bpm].[SpaceInvitation]";

    [ProtoBuf.ProtoMember(24467)]

    public int Id { get; set; }

    [Required]
    [ProtoBuf.ProtoMember(8679597)]

    public required int SpaceId { get; set; }

    [Required]
    [ProtoBuf.ProtoMember(370291947)]

    public required DateTime CreationDate { get; set; }

    [Required]
    [ProtoBuf.ProtoMember(438144266)]

    public required bool Confirmed { get; set; }

    [Required]
    [ProtoBuf.ProtoMember(218127363)]

    public required int InvitedByUserId { get; set; }

    /// <summary>
    /// A byte, while SpaceRole.Id and the other SpaceRoleId members are short, so only role ids 0
    /// to 255 fit here.
    /// </summary>
    [Required]
    [ProtoBuf.ProtoMember(212631469)]

    public required byte InvitationSpaceRoleId { get; set; }

    [ProtoBuf.ProtoIgnore]
    public const int InvitationMessage_MaxLength = 1024;

    [ProtoBuf.ProtoIgnore]
    string invitationMessage;

    /// <summary>
    /// Optional: it has neither Required nor the required modifier, so it may be null. When set it
    /// is clipped to 1024, so a 1500-character message keeps its first 1024.
    /// </summary>
    [MaxLength(InvitationMessage_MaxLength)]
    [ProtoBuf.ProtoMember(357802718)]

    public string InvitationMessage
    {
        get => invitationMessage;
        set => invitationMessage = value?.Length > InvitationMessage_MaxLength
            ? value.Substring(0, InvitationMessage_MaxLength)
            : value;
    }

    [Required]
    [ProtoBuf.ProtoMember(52109985)]

    public required Guid PublicId { get; set; }

    public bool HasUnsetPrimaryKey()
    {
        return Id == 0;
    }
}

#endregion

#region SpaceInvitationForNonUser

/// <summary>
/// Keyed by SpaceInvitationId with AutoIncrement = false, so the caller supplies the key.
/// </summary>
[PrimaryKey(nameof(SpaceInvitationId), AutoIncrement = false)]
[TableName(SpaceInvitationForNonUser.Table)]
[ProtoBuf.ProtoContract]
public class SpaceInvitationForNonUser : IUnsetPrimaryKeyAware
{
    public const string Table = "[Bpm].[SpaceInvitationForNonUser]";

    [Required]
    [ProtoBuf.ProtoMember(497318759)]

    public required int SpaceInvitationId { get; set; }

    [Required]
    [ProtoBuf.ProtoMember(8679597)]

    public required int SpaceId { get; set; }

    [ProtoBuf.ProtoIgnore]
    public const int ConfirmationCodeHash_MaxLength = 32;

    /// <summary>
    /// On a byte array, MaxLength is only a validation rule. No setter clips it the way the strings
    /// are clipped, so a longer array is stored whole and fails only when validated.
    /// </summary>
    [MaxLength(ConfirmationCodeHash_MaxLength)]
    [Required]
    [ProtoBuf.ProtoMember(463033004)]

    public required byte[] ConfirmationCodeHash { get; set; }

    /// <summary>
    /// Both address properties are clipped independently to 254. Nothing here computes the
    /// normalized form from the other, so callers set both.
    /// </summary>
    [ProtoBuf.ProtoIgnore]
    public const int EmailAddress_MaxLength = 254;

    [ProtoBuf.ProtoIgnore]
    string emailAddress;

    [MaxLength(EmailAddress_MaxLength)]
    [Required]
    [ProtoBuf.ProtoMember(398183025)]

    public required string EmailAddress
    {
        get => emailAddress;
        // Over-length input is cut rather than rejected: a 300-character address keeps its first
        // 254, so validation on this property never sees text longer than the limit.
        set => emailAddress = value?.Length > EmailAddress_MaxLength
            ? value.Substring(0, EmailAddress_MaxLength)
            : value;
    }

    [ProtoBuf.ProtoIgnore]
    public const int EmailAddressNormalized_MaxLength = 254;

    [ProtoBuf.ProtoIgnore]
    string emailAddressNormalized;

    [MaxLength(EmailAddressNormalized_MaxLength)]
    [Required]
    [ProtoBuf.ProtoMember(439626440)]

    public required string EmailAddressNormalized
    {
        get => emailAddressNormalized;
        set => emailAddressNormalized = value?.Length > EmailAddressNormalized_MaxLength
            ? value.Substring(0, EmailAddressNormalized_MaxLength)
            : value;
    }

    public bool HasUnsetPrimaryKey()
    {
        return SpaceInvitationId == 0;
    }
}

#endregion

#region SpaceInvitationForUser

/// <summary>
/// Keyed by SpaceInvitationId alone. SpaceId and UserId are required columns but are not part of
/// the declared key.
/// </summary>
[PrimaryKey(nameof(SpaceInvitationId), AutoIncrement = false)]
[TableName(SpaceInvitationForUser.Table)]
[ProtoBuf.ProtoContract]
public class SpaceInvitationForUser : IUnsetPrimaryKeyAware
{
    public const string Table = "[Bpm].[SpaceInvitationForUser]";

    [Required]
    [ProtoBuf.ProtoMember(497318759)]

    public required int SpaceInvitationId { get; set; }

    [Required]
    [ProtoBuf.ProtoMember(8679597)]

    public required int SpaceId { get; set; }

    [Required]
    [ProtoBuf.ProtoMember(406809920)]

    public required int UserId { get; set; }

    public bool HasUnsetPrimaryKey()
    {
        return SpaceInvitationId == 0;
    }
}

#endregion

#region SpaceOperation

/// <summary>
/// OperationId is supplied by the caller (AutoIncrement = false), and only 0 counts as unset.
/// </summary>
[PrimaryKey(nameof(OperationId), AutoIncrement = false)]
[TableName(SpaceOperation.Table)]
[ProtoBuf.ProtoContract]
public class SpaceOperation : IUnsetPrimaryKeyAware
{
    public const string Table = "[Bpm].[SpaceOperation]";

    [Required]
    [ProtoBuf.ProtoMember(471508044)]

    public required int OperationId { get; set; }

    [Required]
    [ProtoBuf.ProtoMember(8679597)]

    public required int SpaceId { get; set; }

    [ProtoBuf.ProtoIgnore]
    public const int OperationName_MaxLength = 64;

    [ProtoBuf.ProtoIgnore]
    string operationName;

    [MaxLength(OperationName_MaxLength)]
    [Required]
    [ProtoBuf.ProtoMember(329152)]

    public required string OperationName
    {
        get => operationName;
        set => operationName = value?.Length > OperationName_MaxLength
            ? value.Substring(0, OperationName_MaxLength)
            : value;
    }

    [ProtoBuf.ProtoIgnore]
    public const int OperationNameLower_MaxLength = 64;

    [ProtoBuf.ProtoIgnore]
    string operationNameLower;

    /// <summary>
    /// Limited to 64 like OperationName but independent of it, and it may be null because it
    /// carries no Required.
    /// </summary>
    [MaxLength(OperationNameLower_MaxLength)]
    [ResultColumn(IncludeInAutoSelect.Yes)]
    [ProtoBuf.ProtoMember(114528779)]

    public string OperationNameLower
    {
        get => operationNameLower;
        set => operationNameLower = value?.Length > OperationNameLower_MaxLength
            ? value.Substring(0, OperationNameLower_MaxLength)
            : value;
    }

    public bool HasUnsetPrimaryKey()
    {
        return OperationId == 0;
    }
}

#endregion

#region SpacePermission

/// <summary>
/// Id defaults to 0 until a key is assigned, which HasUnsetPrimaryKey reports as unset.
/// </summary>
[TableName(SpacePermission.Table)]
[ProtoBuf.ProtoContract]
public class SpacePermission : IUnsetPrimaryKeyAware
{
    public const string Table = "[Bpm].[SpacePermission]";

    [ProtoBuf.ProtoMember(24467)]

    public int Id { get; set; }

    [Required]
    [ProtoBuf.ProtoMember(52109985)]

    public required Guid PublicId { get; set; }

    [ProtoBuf.ProtoIgnore]
    public const int PermissionName_MaxLength = 64;

    [ProtoBuf.ProtoIgnore]
    string permissionName;

    [MaxLength(PermissionName_MaxLength)]
    [Required]
    [ProtoBuf.ProtoMember(21138678)]

    public required string PermissionName
    {
        get => permissionName;
        set => permissionName = value?.Length > PermissionName_MaxLength
            ? value.Substring(0, PermissionName_MaxLength)
            : value;
    }

    [ProtoBuf.ProtoIgnore]
    public const int PermissionNameLower_MaxLength = 64;

    [ProtoBuf.ProtoIgnore]
    string permissionNameLower;

    [MaxLength(PermissionNameLower_MaxLength)]
    [ResultColumn(IncludeInAutoSelect.Yes)]
    [ProtoBuf.ProtoMember(504896660)]

    public string PermissionNameLower
    {
        get => permissionNameLower;
        set => permissionNameLower = value?.Length > PermissionNameLower_MaxLength
            ? value.Substring(0, PermissionNameLower_MaxLength)
            : value;
    }

    /// <summary>
    /// An int, the same type as SpacePermissionCategory.Id.
    /// </summary>
    [Required]
    [ProtoBuf.ProtoMember(184002488)]

    public required int SpacePermissionCategoryId { get; set; }

    /// <summary>
    /// Here Description is required and clipped to 128, unlike Space.Description, which has
    /// neither. Both use tag 227870571.
    /// </summary>
    [ProtoBuf.ProtoIgnore]
    public const int Description_MaxLength = 128;

    [ProtoBuf.ProtoIgnore]
    string description;

    [MaxLength(Description_MaxLength)]
    [Required]
    [ProtoBuf.ProtoMember(227870571)]

    public required string Description
    {
        get => description;
        set => description = value?.Length > Description_MaxLength
            ? value.Substring(0, Description_MaxLength)
            : value;
    }

    public bool HasUnsetPrimaryKey()
    {
        return Id == 0;
    }
}

#endregion

#region SpacePermissionCategory

[TableName(SpacePermissionCategory.Table)]
[ProtoBuf.ProtoContract]
public class SpacePermissionCategory : IUnsetPrimaryKeyAware
{
    public const string Table = "[Bpm].[SpacePermissionCategory]";

    [ProtoBuf.ProtoMember(24467)]

    public int Id { get; set; }

    /// <summary>
    /// Declared ahead of CategoryName. protobuf-net matches members by tag, not by declaration
    /// order, so reordering members leaves the wire format unchanged.
    /// </summary>
    [ProtoBuf.ProtoIgnore]
    public const int CategoryNameLower_MaxLength = 128;

    [ProtoBuf.ProtoIgnore]
    string categoryNameLower;

    [MaxLength(CategoryNameLower_MaxLength)]
    [ResultColumn(IncludeInAutoSelect.Yes)]
    [ProtoBuf.ProtoMember(50221193)]

    public string CategoryNameLower
    {
        get => categoryNameLower;
        set => categoryNameLower = value?.Length > CategoryNameLower_MaxLength
            ? value.Substring(0, CategoryNameLower_MaxLength)
            : value;
    }

    [Required]
    [ProtoBuf.ProtoMember(52109985)]

    public required Guid PublicId { get; set; }

    [ProtoBuf.ProtoIgnore]
    public const int CategoryName_MaxLength = 128;

    [ProtoBuf.ProtoIgnore]
    string categoryName;

    [MaxLength(CategoryName_MaxLength)]
    [Required]
    [ProtoBuf.ProtoMember(284550757)]

    public required string CategoryName
    {
        get => categoryName;
        // A 150-character category name keeps its first 128.
        set => categoryName = value?.Length > CategoryName_MaxLength
            ? value.Substring(0, CategoryName_MaxLength)
            : value;
    }

    public bool HasUnsetPrimaryKey()
    {
        return Id == 0;
    }
}

#endregion

#region SpacePermissionOverrideForRole

/// <summary>
/// The declared key is SpaceId alone. SpacePermissionId and SpaceRoleId are ordinary required
/// columns in this type.
/// </summary>
[PrimaryKey(nameof(SpaceId), AutoIncrement = false)]
[TableName(SpacePermissionOverrideForRole.Table)]
[ProtoBuf.ProtoContract]
public class SpacePermissionOverrideForRole : IUnsetPrimaryKeyAware
{
    public const string Table = "[Bpm].[SpacePermissionOverrideForRole]";

    [Required]
    [ProtoBuf.ProtoMember(8679597)]

    public required int SpaceId { get; set; }

    [Required]
    [ProtoBuf.ProtoMember(389026843)]

    public required int SpacePermissionId { get; set; }

    [Required]
    [ProtoBuf.ProtoMember(500384763)]

    public required bool DefaultAllowedValue { get; set; }

    /// <summary>
    /// A short, matching the type of SpaceRole.Id.
    /// </summary>
    [Required]
    [ProtoBuf.ProtoMember(38881350)]

    public required short SpaceRoleId { get; set; }

    public bool HasUnsetPrimaryKey()
    {
        return SpaceId == 0;
    }
}

#endregion

#region SpaceQualification

/// <summary>
/// A link record whose own Id defaults to 0. SpaceId and QualificationId are required ints that the
/// caller must set.
/// </summary>
[TableName(SpaceQualification.Table)]
[ProtoBuf.ProtoContract]
public class SpaceQualification : IUnsetPrimaryKeyAware
{
    public const string Table = "[Bpm].[SpaceQualification]";

    [ProtoBuf.ProtoMember(24467)]

    public int Id { get; set; }

    [Required]
    [ProtoBuf.ProtoMember(8679597)]

    public required int SpaceId { get; set; }

    [Required]
    [ProtoBuf.ProtoMember(98340442)]

    public required int QualificationId { get; set; }

    public bool HasUnsetPrimaryKey()
    {
        return Id == 0;
    }
}

#endregion

#region SpaceRole

/// <summary>
/// A caller-supplied short key. Only 0 is treated as unset, so negative ids count as set.
/// </summary>
[PrimaryKey(nameof(Id), AutoIncrement = false)]
[TableName(SpaceRole.Table)]
[ProtoBuf.ProtoContract]
public class SpaceRole : IUnsetPrimaryKeyAware
{
    public const string Table = "[Bpm].[SpaceRole]";

    [Required]
    [ProtoBuf.ProtoMember(24467)]

    public required short Id { get; set; }

    [ProtoBuf.ProtoIgnore]
    public const int RoleName_MaxLength = 64;

    [ProtoBuf.ProtoIgnore]
    string roleName;

    [MaxLength(RoleName_MaxLength)]
    [Required]
    [ProtoBuf.ProtoMember(102343003)]

    public required string RoleName
    {
        get => roleName;
        set => roleName = value?.Length > RoleName_MaxLength
            ? value.Substring(0, RoleName_MaxLength)
            : value;
    }

    [ProtoBuf.ProtoIgnore]
    public const int RoleNameLower_MaxLength = 64;

    [ProtoBuf.ProtoIgnore]
    string roleNameLower;

    [MaxLength(RoleNameLower_MaxLength)]
    [ResultColumn(IncludeInAutoSelect.Yes)]
    [ProtoBuf.ProtoMember(407941265)]

    public string RoleNameLower
    {
        get => roleNameLower;
        set => roleNameLower = value?.Length > RoleNameLower_MaxLength
            ? value.Substring(0, RoleNameLower_MaxLength)
            : value;
    }

    public bool HasUnsetPrimaryKey()
    {
        return Id == 0;
    }
}

#endregion

#region SpaceSecret

[PrimaryKey(nameof(SpaceId), AutoIncrement = false)]
[TableName(SpaceSecret.Table)]
[ProtoBuf.ProtoContract]
public class SpaceSecret : IUnsetPrimaryKeyAware
{
    public const string Table = "[Bpm].[SpaceSecret]";

    [Required]
    [ProtoBuf.ProtoMember(8679597)]

    public required int SpaceId { get; set; }

    [Required]
    [ProtoBuf.ProtoMember(241355047)]

    public required int SecretId { get; set; }

    /// <summary>
    /// Declared before Token with the same 32 limit. The two are clipped separately, and only Token
    /// is marked Required.
    /// </summary>
    [ProtoBuf.ProtoIgnore]
    public const int TokenLower_MaxLength = 32;

    [ProtoBuf.ProtoIgnore]
    string tokenLower;

    [MaxLength(TokenLower_MaxLength)]
    [ResultColumn(IncludeInAutoSelect.Yes)]
    [ProtoBuf.ProtoMember(475840518)]

    public string TokenLower
    {
        get => tokenLower;
        set => tokenLower = value?.Length > TokenLower_MaxLength
            ? value.Substring(0, TokenLower_MaxLength)
            : value;
    }

    [ProtoBuf.ProtoIgnore]
    public const int Token_MaxLength = 32;

    [ProtoBuf.ProtoIgnore]
    string token;

    [MaxLength(Token_MaxLength)]
    [Required]
    [ProtoBuf.ProtoMember(202588196)]

    public required string Token
    {
        get => token;
        // A 40-character token keeps its first 32; null passes through unchanged.
        set => token = value?.Length > Token_MaxLength
            ? value.Substring(0, Token_MaxLength)
            : value;
    }

    public bool HasUnsetPrimaryKey()
    {
        return SpaceId == 0;
    }
}

#endregion

#region SpaceState

/// <summary>
/// A short key supplied by the caller, the same type as Space.SpaceStateId.
/// </summary>
[PrimaryKey(nameof(Id), AutoIncrement = false)]
[TableName(SpaceState.Table)]
[ProtoBuf.ProtoContract]
public class SpaceState : IUnsetPrimaryKeyAware
{
    public const string Table = "[Bpm].[SpaceState]";

    [Required]
    [ProtoBuf.ProtoMember(24467)]

    public required short Id { get; set; }

    [ProtoBuf.ProtoIgnore]
    public const int Literal_MaxLength = 64;

    [ProtoBuf.ProtoIgnore]
    string literal;

    [MaxLength(Literal_MaxLength)]
    [Required]
    [ProtoBuf.ProtoMember(55820447)]

    public required string Literal
    {
        get => literal;
        // A 64-character limit: a longer literal is cut to its first 64 characters.
        set => literal = value?.Length > Literal_MaxLength
            ? value.Substring(0, Literal_MaxLength)
            : value;
    }

    public bool HasUnsetPrimaryKey()
    {
        return Id == 0;
    }
}

#endregion

#region SpaceUser

/// <summary>
/// The declared key is SpaceId alone. UserId and SpaceRoleId are required columns outside that key,
/// and SpaceRoleId is a short like SpaceRole.Id.
/// </summary>
[PrimaryKey(nameof(SpaceId), AutoIncrement = false)]
[TableName(SpaceUser.Table)]
[ProtoBuf.ProtoContract]
public class SpaceUser : IUnsetPrimaryKeyAware
{
    public const string Table = "[Bpm].[SpaceUser]";

    [Required]
    [ProtoBuf.ProtoMember(8679597)]

    public required int SpaceId { get; set; }

    [Required]
    [ProtoBuf.ProtoMember(406809920)]

    public required int UserId { get; set; }

    [Required]
    [ProtoBuf.ProtoMember(38881350)]

    public required short SpaceRoleId { get; set; }

    public bool HasUnsetPrimaryKey()
    {
        return SpaceId == 0;
    }
}

#endregion

#region SystemConfiguration

/// <summary>
/// Id defaults to 0 until a key is assigned. ConfigurationName and PublicId are the two values a
/// caller must set.
/// </summary>
[TableName(SystemConfiguration.Table)]
[ProtoBuf.ProtoContract]
public class SystemConfiguration : IUnsetPrimaryKeyAware
{
    public const string Table = "[Bpm].[SystemConfiguration]";

    [ProtoBuf.ProtoMember(24467)]

    public int Id { get; set; }

    [ProtoBuf.ProtoIgnore]
    public const int ConfigurationName_MaxLength = 100;

    [ProtoBuf.ProtoIgnore]
    string configurationName;

    [MaxLength(ConfigurationName_MaxLength)]
    [Required]
    [ProtoBuf.ProtoMember(99125584)]

    public required string ConfigurationName
    {
        get => configurationName;
        // The limit is 100: a 120-character name keeps its first 100, and null is stored as null.
        set => configurationName = value?.Length > ConfigurationName_MaxLength
            ? value.Substring(0, ConfigurationName_MaxLength)
            : value;
    }

    [Required]
    [ProtoBuf.ProtoMember(52109985)]

    public required Guid PublicId { get; set; }

    /// <summary>
    /// Only 0 counts as unset, so any assigned nonzero Id, including a negative one, reports as
    /// set.
    /// </summary>
    public bool HasUnsetPrimaryKey()
    {
        return Id == 0;
    }
}

#endregion
