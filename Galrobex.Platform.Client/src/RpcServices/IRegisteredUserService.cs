/*
 * Declares a gRPC contract with a single unary SignOut call that takes one request message.
 */
using Galrobex.Platform.RegisteredUserModel.RpcRegisteredUserService;
using ProtoBuf.Grpc;
using ProtoBuf.Grpc.Configuration;

namespace Galrobex.Platform.RpcServices;

[Service("galrobex.platform.v1.RegisteredUserService")]
public interface IRegisteredUserService
{
	// API

	Task<SignOutResponse> SignOut( SignOutRequest request, ProtoBuf.Grpc.CallContext context = default );
}
