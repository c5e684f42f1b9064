/*
 * Defines the sign-out call's messages: the request names the installation by Guid, and the empty
 * response only acknowledges completion.
 */
using ProtoBuf;
using System;
using ProtoBuf.Grpc;

namespace Galrobex.Platform.RegisteredUserModel.RpcRegisteredUserService
{
	[global::ProtoBuf.ProtoContract()]
	public partial class SignOutRequest
	{
		[global::ProtoBuf.ProtoMember(1, IsRequired = true)]
		public required global::System.Guid InstallationPublicId { get; set; }
	}

	[global::ProtoBuf.ProtoContract()]
	public partial class SignOutResponse
	{
	}
}
