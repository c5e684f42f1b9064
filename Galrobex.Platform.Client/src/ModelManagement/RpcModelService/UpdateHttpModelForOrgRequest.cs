/*
 * Sends a changed HTTP model for the organization identified by OrganizationPublicId; it has the
 * same shape as the creation request.
 */
namespace Galrobex.Platform.ModelManagement.RpcModelService;

using Galrobex.Platform.ModelManagement.CollectionMessages;
using ProtoBuf;
using System;
using System.Net.Http;

[ProtoContract]
public class UpdateHttpModelForOrgRequest
{
    [ProtoMember(1, IsRequired = true)]
    public required HttpModelMessage HttpModel { get; set; }

    [ProtoMember(2, IsRequired = true)]
    public required Guid OrganizationPublicId { get; set; }
}
