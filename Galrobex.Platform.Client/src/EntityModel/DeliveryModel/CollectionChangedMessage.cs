/*
 * Carries one change notification for a named collection, with the change held in whichever of the
 * optional sub-message properties is set.
 */
using Calcium;
using Galrobex.Platform.EntityModel.DeliveryModel.CollectionMessages;
using ProtoBuf;

namespace Galrobex.Platform.EntityModel.DeliveryModel
{
    [ProtoContract]
    public class CollectionChangedMessage : ICollectionChangedMessage
    { 
        /// <summary>
        /// Tells the receiver which collection the change applies to; required both on the wire and
        /// in C# object initializers.
        /// </summary>
        [ProtoMember(1, IsRequired = true)]
        public required string CollectionName { get; set; }


        // Relies on the protobuf-net library to automatically omit null properties and therefore 
        // instantiate only 1 object to represent the message being sent
        [ProtoMember(2)]
        public AddItemsMessage? AddItemsMessage { get; set; }

        [ProtoMember(3)]
        public RemoveItemsMessage? RemoveItemsMessage { get; set; }

        [ProtoMember(4)]
        public RemoveRangeMessage? RemoveRangeMessage { get; set; }

        [ProtoMember(5)]
        public ResetItemsMessage? ResetItemsMessage { get; set; }

        [ProtoMember(6)]
        public MoveItemsMessage? MoveItemsMessage { get; set; }

        [ProtoMember(7)]
        public ReplaceItemsMessage? ReplaceItemsMessage { get; set; }

        /// <summary>
        /// Tag numbers 2 to 8 fix each property's place on the wire, so they must stay unchanged.
        /// </summary>
        [ProtoMember(8)]
        public AddOrReplaceEntitiesMessage? AddOrReplaceEntitiesMessage { get; set; }
    }
}
