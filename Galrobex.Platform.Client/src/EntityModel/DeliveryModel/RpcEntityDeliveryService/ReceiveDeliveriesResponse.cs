/*
 * Protobuf response wrapping one CollectionChangedMessage at tag 1.
 */
using Calcium;
using ProtoBuf;

namespace Galrobex.Platform.EntityModel.DeliveryModel.RpcEntityDeliveryService
{

	[ProtoContract]
	public class ReceiveDeliveriesResponse
	{
		public ReceiveDeliveriesResponse()
		{

		}

        /// <summary>
        /// Passes message through AssertArg.IsNotNull before storing it; the parameterless
        /// constructor instead leaves the property unset for protobuf-net to fill.
        /// </summary>
        public ReceiveDeliveriesResponse(CollectionChangedMessage message)
        {   
            this.CollectionChangedMessage = AssertArg.IsNotNull(message, nameof(message));
        }

		[ProtoMember(1)]
		public CollectionChangedMessage CollectionChangedMessage
		{
			get;
			set;
		}
	}
}
