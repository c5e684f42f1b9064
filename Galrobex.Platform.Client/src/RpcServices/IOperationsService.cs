/*
 * Declares one server-streaming gRPC call, where a chat request returns an async sequence of chat
 * responses.
 */
using Galrobex.Platform.OperationsModel.RpcOperationsService;
using ProtoBuf.Grpc;
using ProtoBuf.Grpc.Configuration;

namespace Galrobex.Platform.RpcServices;

[Service( "galrobex.platform.v1.OperationsService" )]
public interface IOperationsService
{
	IAsyncEnumerable<ChatResponse> Chat( ChatRequest request, ProtoBuf.Grpc.CallContext context = default );
}
