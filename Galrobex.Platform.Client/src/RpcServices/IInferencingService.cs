/*
 * Declares one server-streaming gRPC call, where a single request yields an async sequence of chat
 * message responses.
 */
using Galrobex.Platform.Inferencing.RpcInferencingService;
using ProtoBuf.Grpc;
using ProtoBuf.Grpc.Configuration;

namespace Galrobex.Platform.RpcServices;

[Service( "galrobex.platform.v1.InferencingService" )]
public interface IInferencingService
{
	IAsyncEnumerable<ReceiveChatMessageResponse> ReceiveChatMessage( ReceiveChatMessageRequest request, ProtoBuf.Grpc.CallContext context = default );
}
