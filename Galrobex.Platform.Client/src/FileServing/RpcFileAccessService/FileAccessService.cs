/*
 * Holds the messages that set which web read scope or web write scope applies to one space; both
 * responses are empty.
 */
using Galrobex.Platform.FileServing;
using ProtoBuf;
using System;
using Galrobex.ComponentModel;
using ProtoBuf.Grpc;

namespace Galrobex.Platform.FileServing.RpcFileAccessService
{
	[global::ProtoBuf.ProtoContract()]
	public partial class SetReadScopeForWebRequest
	{
		/// <summary>
		/// With IsRequired false, protobuf-net may leave the field out when it holds its default,
		/// such as Guid.Empty or an enum's zero value, and the receiver then reads that default
		/// back. The C# required keyword only forces callers to set it.
		/// </summary>
		[global::ProtoBuf.ProtoMember(1, IsRequired = false)]
		public required global::System.Guid SpacePublicId { get; set; }

		[global::ProtoBuf.ProtoMember(2, IsRequired = false)]
		public required global::Galrobex.Platform.FileServing.ReadScopeForWebId ReadScopeForWebId { get; set; }
	}

	[global::ProtoBuf.ProtoContract()]
	public partial class SetReadScopeForWebResponse
	{
	}

	[global::ProtoBuf.ProtoContract()]
	public partial class SetWriteScopeForWebRequest
	{
		[global::ProtoBuf.ProtoMember(1, IsRequired = false)]
		public required global::System.Guid SpacePublicId { get; set; }

		[global::ProtoBuf.ProtoMember(2, IsRequired = false)]
		public required global::Galrobex.Platform.FileServing.WriteScopeForWebId WriteScopeForWebId { get; set; }
	}

	[global::ProtoBuf.ProtoContract()]
	public partial class SetWriteScopeForWebResponse
	{
	}
}
