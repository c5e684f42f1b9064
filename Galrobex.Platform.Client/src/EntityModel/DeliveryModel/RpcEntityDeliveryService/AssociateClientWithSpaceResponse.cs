/*
 * Protobuf response message with no fields, so it carries no data back.
 */
using ProtoBuf;

namespace Galrobex.Platform.EntityModel.DeliveryModel.RpcEntityDeliveryService
{
	[ProtoContract]
	public class AssociateClientWithSpaceResponse
	{
		public AssociateClientWithSpaceResponse()
		{
		}
	}
}
