/*
 * Asks the service to register the given HTTP model under the organization identified by
 * OrganizationPublicId.
 */
namespace Galrobex.Platform.ModelManagement.RpcModelService;

using Galrobex.Platform.ModelManagement.CollectionMessages;
using ProtoBuf;
using System;

[ProtoContract]
public class CreateHttpModelForOrgRequest
{
    [ProtoMember(1, IsRequired = true)]
    public required HttpModelMessage HttpModel { get; set; }

    [ProtoMember(2, IsRequired = true)]
    public required Guid OrganizationPublicId { get; set; }
}
