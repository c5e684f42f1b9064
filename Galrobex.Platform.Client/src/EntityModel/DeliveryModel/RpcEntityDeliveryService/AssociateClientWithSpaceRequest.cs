/*
 * Protobuf request carrying a client id and a space public id; both are required, and tags 1 and 2
 * fix their wire positions.
 */
using System;
using ProtoBuf;

namespace Galrobex.Platform.EntityModel.DeliveryModel.RpcEntityDeliveryService
{
	[ProtoContract]
	public class AssociateClientWithSpaceRequest
	{
		public AssociateClientWithSpaceRequest()
		{
		}

        [ProtoMember(1, IsRequired = true)]
        public required Guid ClientId { get; set; }

        [ProtoMember(2, IsRequired = true)]
		public required Guid SpacePublicId { get; set; }
	}
}
