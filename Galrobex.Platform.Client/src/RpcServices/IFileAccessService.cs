/*
 * Declares two unary gRPC calls that set read and write scopes for web file access, each sending
 * one request message with an optional CallContext.
 */
using Galrobex.Platform.FileServing.RpcFileAccessService;
using ProtoBuf.Grpc;
using ProtoBuf.Grpc.Configuration;

namespace Galrobex.Platform.RpcServices;

[Service("galrobex.platform.v1.FileAccessService")]
public interface IFileAccessService
{
	Task<SetReadScopeForWebResponse> SetReadScopeForWeb( SetReadScopeForWebRequest request, ProtoBuf.Grpc.CallContext context = default );
	Task<SetWriteScopeForWebResponse> SetWriteScopeForWeb( SetWriteScopeForWebRequest request, ProtoBuf.Grpc.CallContext context = default );
}
