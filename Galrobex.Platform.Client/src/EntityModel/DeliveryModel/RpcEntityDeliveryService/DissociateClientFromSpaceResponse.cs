/*
 * Protobuf response with no fields, so only an empty message is returned.
 */
using ProtoBuf;

namespace Galrobex.Platform.EntityModel.DeliveryModel.RpcEntityDeliveryService
{
    [ProtoContract]
    public class DissociateClientFromSpaceResponse
    {
        public DissociateClientFromSpaceResponse()
        {
        }
    }
}
