/*
 * Second Guid-keyed protobuf entity with text, shaped like UnitTestingMessage, whose Id is
 * likewise freshly generated for every new instance.
 */
using ProtoBuf;
using System;
using System.Diagnostics;

namespace Galrobex.Platform.EntityModel.DeliveryModel.CollectionMessages
{
	[ProtoContract]
	[DebuggerDisplay("{Text} ({Id})")]
	public class UnitTestingMessage2 : IEntity<Guid>
	{
		[ProtoMember(1)] public required string Text { get; set; }
		[ProtoMember(2, IsRequired = true)] public Guid Id { get; set; } = Guid.NewGuid();
	}
}
