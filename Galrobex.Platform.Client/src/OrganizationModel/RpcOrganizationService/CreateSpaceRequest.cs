/*
 * Asks the service to create a space with the given name inside the organization identified by
 * OrganizationPublicId.
 */
namespace Galrobex.Platform.OrganizationModel.RpcOrganizationService;

using ProtoBuf;
using System;

[ProtoContract]
public class CreateSpaceRequest
{
    [ProtoMember(1, IsRequired = true)]
    public required string SpaceName { get; set; }

    [ProtoMember(2, IsRequired = true)]
    public required Guid OrganizationPublicId { get; set; }
}
