/*
 * Declares unary gRPC calls that set the enabled state of plugins and update plugin settings for
 * an organization, each with its own request and response types.
 */
using Galrobex.Platform.PluginManagement.RpcPluginService;
using ProtoBuf.Grpc;
using ProtoBuf.Grpc.Configuration;

namespace Galrobex.Platform.RpcServices;

[Service("galrobex.platform.v1.PluginService")]
public interface IPluginService
{
	// API

	Task<SetPluginsEnabledStateResponse> SetPluginsEnabledState( SetPluginsEnabledStateRequest request, ProtoBuf.Grpc.CallContext context = default );
	Task<UpdatePluginSettingsForOrgResponse> UpdatePluginSettingsForOrg( UpdatePluginSettingsForOrgRequest request, ProtoBuf.Grpc.CallContext context = default );
}
