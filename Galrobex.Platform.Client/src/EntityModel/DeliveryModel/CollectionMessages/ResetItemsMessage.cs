/*
 * Protobuf message that replaces a collection's whole contents with the items of an optional
 * KnownCollection, so Items is null when none was sent.
 */
using ProtoBuf;
using System.Collections;

namespace Galrobex.Platform.EntityModel.DeliveryModel.CollectionMessages
{
	[ProtoContract]
	public class ResetItemsMessage
	{
		[ProtoMember(2, IsRequired = false)]
		public KnownCollection? KnownCollection { get; set; }

		[ProtoIgnore]
		public IEnumerable? Items => KnownCollection?.Items;
	};
}
