/*
 * Carries a set of entity ids over protobuf, holding either Guid ids or string ids in one of two
 * fields. The typed constructors fill exactly one of them, and IdValues and GetIds read back
 * whichever is present, so consumers need not know which kind was sent.
 */
using Galrobex.ComponentModel;
using ProtoBuf.Grpc;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using ProtoBuf;

namespace Galrobex.Platform.EntityModel.DeliveryModel.CollectionMessages;

[ProtoContract]
public class IdsMessage
{
    [ProtoMember(1)] public HashSet<Guid>? GuidIds { get; set; }
    [ProtoMember(2)] public HashSet<string>? StringIds { get; set; }
    
    public IdsMessage(HashSet<string> stringIds)
    {
        StringIds = stringIds ?? throw new ArgumentNullException(nameof(stringIds));
    }
    
    public IdsMessage(HashSet<Guid> guidIds)
    {
        GuidIds = guidIds ?? throw new ArgumentNullException(nameof(guidIds));
    }
    
    /// <summary>
    /// Constructor for protobuf. Use the collection specific constructors instead.
    /// </summary>
    [Obsolete("Constructor for protobuf. Use the collection specific constructors instead.")]
    public IdsMessage()
    {
    }
    
    /// <summary>
    /// Guid ids win if both sets are populated. With neither set, reading returns an empty
    /// sequence.
    /// </summary>
    [ProtoIgnore]
    public IEnumerable IdValues
    {
        get
        {
            // Return whichever collection is not null
            if (GuidIds != null)
                return GuidIds;
            else if (StringIds != null)
                return StringIds;
            else
                return Enumerable.Empty<object>();
        }
    }
    
    /// <summary>
    /// Cast fails during enumeration when TId does not match the stored kind; for example,
    /// GetIds&lt;string&gt;() over a Guid set throws on its first element.
    /// </summary>
    public IEnumerable<TId> GetIds<TId>() => IdValues.Cast<TId>();
}
