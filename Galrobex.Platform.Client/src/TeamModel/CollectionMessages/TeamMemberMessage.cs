/*
 * Protobuf messages describing a team member: identity, names, optional language and time zone
 * ids, and a nested competency profile. The member's entity Id is its user public id and is not
 * serialized. Several nullable properties are still marked required, so object initializers must
 * set them even when the value is null.
 */
using Calcium;

using Galrobex.ComponentModel;
using Galrobex.Platform.EntityModel.DeliveryModel;

using ProtoBuf;

using System;

namespace Galrobex.Platform.TeamModel.CollectionMessages;

[ProtoContract]
public class TeamMemberMessage : IEntity<Guid>, IIdProvider<Guid>
{
    /// <summary>
    /// This full type name is written by hand, and only the class-name part follows nameof, so it
    /// must be edited if the namespace changes.
    /// </summary>
    [ProtoIgnore]
    public const string FullTypeName = $"Galrobex.Platform.TeamModel.CollectionMessages.{nameof(TeamMemberMessage)}";

    [ProtoMember(1, IsRequired = true)]
    public required Guid UserPublicId { get; set; }
    
    [ProtoMember(2, IsRequired = true)]
    public required string UserName { get; set; }

    [ProtoMember(3, IsRequired = true)]
    public required string GivenName { get; set; }

    [ProtoMember(4, IsRequired = true)]
    public required string Surname { get; set; }

    [ProtoMember(5, IsRequired = true)]
    public required int? LanguageId { get; set; }

    [ProtoMember(6, IsRequired = true)]
    public required int? TimeZoneId { get; set; }

    [ProtoMember(7, IsRequired = true)]
    public required CompetencyProfileMessage CompetencyProfile { get; set; }

    [ProtoIgnore]
    public Guid Id => this.UserPublicId;
}

[ProtoContract]
public class CompetencyProfileMessage
{
    [ProtoMember(8, IsRequired = true)]
    public required string GlobalCompetencySummary { get; set; }

    [ProtoMember(9, IsRequired = true)]
    public required string SpaceCompetencySummary { get; set; }

    [ProtoMember(10, IsRequired = true)]
    public required bool? OverridesGlobalProfile { get; set; }
}
