/*
 * Declares the unary gRPC contract to add, update and delete event workflows. Each call takes one
 * request message and an optional CallContext for headers and cancellation.
 */
using Galrobex.Platform.Eventing.RpcEventWorkflowsService;
using ProtoBuf.Grpc;
using ProtoBuf.Grpc.Configuration;

namespace Galrobex.Platform.RpcServices;

[Service( "galrobex.platform.v1.EventWorkflowsService" )]
public interface IEventWorkflowsService
{
	// Modification

	Task<AddEventWorkflowResponse> AddEventWorkflow( AddEventWorkflowRequest request, ProtoBuf.Grpc.CallContext context = default );
	Task<UpdateEventWorkflowResponse> UpdateEventWorkflow( UpdateEventWorkflowRequest request, ProtoBuf.Grpc.CallContext context = default );
	Task<DeleteEventWorkflowsResponse> DeleteEventWorkflows( DeleteEventWorkflowsRequest request, ProtoBuf.Grpc.CallContext context = default );
}
