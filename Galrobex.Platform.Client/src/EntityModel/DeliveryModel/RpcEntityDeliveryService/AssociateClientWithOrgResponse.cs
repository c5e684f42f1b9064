/*
 * Protobuf response message with no fields, so it carries no data.
 */
using ProtoBuf;

namespace Galrobex.Platform.EntityModel.DeliveryModel.RpcEntityDeliveryService
{
	[ProtoContract]
	public class AssociateClientWithOrgResponse
	{
		public AssociateClientWithOrgResponse()
		{
		}
	}
}
