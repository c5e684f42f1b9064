/*
 * Describes a user by public Guid and username, both written by protobuf-net on every
 * serialization, even when they hold default values.
 */
using System;

namespace Galrobex.Platform.RegisteredUserModel
{
	[global::ProtoBuf.ProtoContract()]
	public partial class UserActor
	{
		[global::ProtoBuf.ProtoMember(1, IsRequired = true)]
		public required global::System.Guid PublicId { get; set; }

		[global::ProtoBuf.ProtoMember(2, IsRequired = true)]
		public required string Username { get; set; }
	}
}
