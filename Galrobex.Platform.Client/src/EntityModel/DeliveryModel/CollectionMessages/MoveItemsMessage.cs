/*
 * Protobuf message for moving a run of Length items from OldIndex to NewIndex, with every field
 * required both on the wire and at construction.
 */
using ProtoBuf;

namespace Galrobex.Platform.EntityModel.DeliveryModel.CollectionMessages
{
	[ProtoContract]
	public class MoveItemsMessage
	{
		[ProtoMember(2, IsRequired = true)]
		public required int OldIndex { get; set; }

		[ProtoMember(3, IsRequired = true)]
		public required int NewIndex { get; set; }
		
		[ProtoMember(4, IsRequired = true)]
		public required int Length { get; set; }
	}
}
