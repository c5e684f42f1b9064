/*
 * Protobuf message that replaces OldLength items, starting at Index, with the items carried in the
 * required KnownCollection.
 */
using ProtoBuf;
using System.Collections;

namespace Galrobex.Platform.EntityModel.DeliveryModel.CollectionMessages
{
	[ProtoContract]
	public class ReplaceItemsMessage
	{
		[ProtoMember(2, IsRequired = true)]
		public required int Index { get; set; }
		
		[ProtoMember(3, IsRequired = true)]
		public required int OldLength { get; set; }

		[ProtoMember(4, IsRequired = true)]
		public required KnownCollection KnownCollection { get; set; }

		/// <summary>
		/// Throws when KnownCollection.Items is null, so callers that get a value from Items can
		/// enumerate it without a null check.
		/// </summary>
		[ProtoIgnore]
		public IEnumerable Items => KnownCollection.Items ?? throw new System.InvalidOperationException("KnownCollection should not be null.");
	};
}
