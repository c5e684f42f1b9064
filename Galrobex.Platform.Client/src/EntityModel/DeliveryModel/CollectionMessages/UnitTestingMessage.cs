/*
 * Minimal Guid-keyed protobuf entity with text, whose Id starts as a fresh Guid for each new
 * instance unless it is set explicitly or read from the wire.
 */
using ProtoBuf;
using System;
using System.Diagnostics;

namespace Galrobex.Platform.EntityModel.DeliveryModel.CollectionMessages
{
	[ProtoContract]
	[DebuggerDisplay("{Text} ({Id})")]
	public class UnitTestingMessage : IEntity<Guid>
	{
		[ProtoMember(1)] public required string Text { get; set; }
		[ProtoMember(2, IsRequired = true)] public Guid Id { get; set; } = Guid.NewGuid();
	}
}
