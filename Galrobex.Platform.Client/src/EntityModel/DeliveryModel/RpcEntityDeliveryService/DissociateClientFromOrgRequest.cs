/*
 * Protobuf request carrying only a client id, at tag 2; no organisation id is sent.
 */
using System;
using ProtoBuf;

namespace Galrobex.Platform.EntityModel.DeliveryModel.RpcEntityDeliveryService
{
	[ProtoContract]
	public class DissociateClientFromOrgRequest
	{
		public DissociateClientFromOrgRequest()
		{
		}


        [ProtoMember(2, IsRequired = true)]
        public required Guid ClientId { get; set; }
	}
}
