/*
 * Declares unary gRPC calls for system administration that search for a user and save settings,
 * each sending one request and returning one response.
 */
using Galrobex.Platform.SystemModel.RpcSystemAdministrationService;
using ProtoBuf.Grpc;
using ProtoBuf.Grpc.Configuration;

namespace Galrobex.Platform.RpcServices;

[Service("galrobex.platform.v1.SystemAdministrationService")]
public interface ISystemAdministrationService
{
	Task<SearchForUserResponse> SearchForUser( SearchForUserRequest request, ProtoBuf.Grpc.CallContext context = default );
	Task<SaveSettingsResponse> SaveSettings( SaveSettingsRequest request, ProtoBuf.Grpc.CallContext context = default );
}
