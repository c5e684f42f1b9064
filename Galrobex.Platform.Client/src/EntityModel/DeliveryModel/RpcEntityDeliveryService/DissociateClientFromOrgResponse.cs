/*
 * Protobuf response with no fields; an empty message is all it returns.
 */
using ProtoBuf;

namespace Galrobex.Platform.EntityModel.DeliveryModel.RpcEntityDeliveryService
{
    [ProtoContract]
    public class DissociateClientFromOrgResponse
    {
        public DissociateClientFromOrgResponse()
        {
        }
    }
}
