/*
 * Names the space to delete by its public id; this is its only field.
 */
namespace Galrobex.Platform.OrganizationModel.RpcOrganizationService;

using ProtoBuf;
using System;

[ProtoContract]
public class DeleteSpaceRequest
{
    [ProtoMember(1, IsRequired = true)]
    public required Guid SpacePublicId { get; set; }
}
