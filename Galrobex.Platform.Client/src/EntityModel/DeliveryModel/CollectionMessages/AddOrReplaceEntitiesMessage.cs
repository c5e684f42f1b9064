/*
 * Protobuf message carrying entities to add or replace in a collection, wrapped in a required
 * KnownCollection.
 */
using Galrobex.Platform.EntityModel.DeliveryModel;
using ProtoBuf;
using System.Collections;

namespace Galrobex.Platform.EntityModel.DeliveryModel.CollectionMessages
{
	[ProtoContract]
	public class AddOrReplaceEntitiesMessage
	{
		[ProtoMember(4, IsRequired = true)]
		public required KnownCollection KnownCollection { get; set; }

		/// <summary>
		/// Throws when the wrapped Items is null, so a returned value is never null.
		/// </summary>
		[ProtoIgnore]
		public IEnumerable Items => KnownCollection.Items ?? throw new System.InvalidOperationException("KnownCollection should not be null.");
    }
}
