/*
 * Protobuf shapes for collection edits: adding items at an optional index, removing a contiguous
 * range by index and length, or removing by ids. Added items travel inside a KnownCollection,
 * which exposes whichever typed list is set.
 */
using System;

using ProtoBuf;

using Galrobex.Platform.EntityModel.DeliveryModel.CollectionMessages;

namespace Galrobex.Platform.EntityModel.DeliveryModel.CollectionMessages;

[ProtoContract]
public class AddItemsMessage
{
    [ProtoMember(2)]
    public int? Index { get; set; }

    [ProtoMember(3, IsRequired = true)]
    public required KnownCollection KnownCollection { get; set; }

    /// <summary>
    /// Throws when no list in KnownCollection is set, because its Items then returns null.
    /// </summary>
    [ProtoIgnore]
    public System.Collections.IEnumerable Items =>
        KnownCollection.Items ?? throw new InvalidOperationException("KnownCollection should not be null.");
}

[ProtoContract]
public class RemoveRangeMessage
{
    [ProtoMember(2, IsRequired = true)]
    public required int Index { get; set; }
    [ProtoMember(3, IsRequired = true)]
    public required int Length { get; set; }
}

[ProtoContract]
public class RemoveItemsMessage
{
    [ProtoMember(1, IsRequired = true)]
    public required IdsMessage Ids { get; set; }
}
