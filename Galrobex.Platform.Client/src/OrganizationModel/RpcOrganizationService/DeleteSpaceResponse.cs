/*
 * Reply to a space deletion request; it carries no fields.
 */
namespace Galrobex.Platform.OrganizationModel.RpcOrganizationService;

using ProtoBuf;

[ProtoContract]
public class DeleteSpaceResponse
{
}
