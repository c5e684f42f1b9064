/*
 * Returns the HTTP model after an update, as the service sent it back.
 */
namespace Galrobex.Platform.ModelManagement.RpcModelService;

using Galrobex.Platform.ModelManagement.CollectionMessages;
using ProtoBuf;

[ProtoContract]
public class UpdateHttpModelForOrgResponse
{
    [ProtoMember(1, IsRequired = true)]
    public required HttpModelMessage HttpModel { get; set; }
}
