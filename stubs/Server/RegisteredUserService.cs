/*
 * Part of the server stand-in: signing out ends the user's tokens on the installation and the
 * user's delivery streams.
 */
using Galrobex.Platform.RegisteredUserModel.RpcRegisteredUserService;
using Galrobex.Platform.RpcServices;
using ProtoBuf.Grpc;

namespace Galrobex.ServerStandIn;

public class RegisteredUserService(Store store, Deliveries deliveries) : IRegisteredUserService
{
	public Task<SignOutResponse> SignOut(SignOutRequest request, CallContext context = default)
	{
		var (userId, _) = store.Caller(context);
		lock (store.Sync)
		{
			store.RevokeTokens(userId, request.InstallationPublicId);
			deliveries.EndStreams(userId);
		}

		return Task.FromResult(new SignOutResponse());
	}
}
