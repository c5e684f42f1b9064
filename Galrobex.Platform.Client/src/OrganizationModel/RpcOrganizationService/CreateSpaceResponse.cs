/*
 * Reply to a space creation request; it carries no fields.
 */
namespace Galrobex.Platform.OrganizationModel.RpcOrganizationService;

using ProtoBuf;

[ProtoContract]
public class CreateSpaceResponse
{
}
