/*
 * Protobuf request identifying the client by its id at tag 2, the message's only field.
 */
using System;
using ProtoBuf;

namespace Galrobex.Platform.EntityModel.DeliveryModel.RpcEntityDeliveryService
{
    [ProtoContract]
    public class ReceiveDeliveriesRequest
    {
        public ReceiveDeliveriesRequest()
        {

        }

        [ProtoMember(2, IsRequired = true)]
        public required Guid ClientId { get; set; }
    }
}
