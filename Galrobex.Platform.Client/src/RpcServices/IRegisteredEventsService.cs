/*
 * Declares the unary gRPC contract to add events to a space, update and delete them, and
 * regenerate an access key.
 */
using Galrobex.Platform.Eventing.RpcRegisteredEventsService;
using ProtoBuf.Grpc;
using ProtoBuf.Grpc.Configuration;

namespace Galrobex.Platform.RpcServices;

[Service( "galrobex.platform.v1.RegisteredEventsService" )]
public interface IRegisteredEventsService
{
	Task<AddEventToSpaceResponse> AddEventToSpace( AddEventToSpaceRequest request, ProtoBuf.Grpc.CallContext context = default );
	Task<UpdateEventResponse> UpdateEvent( UpdateEventRequest request, ProtoBuf.Grpc.CallContext context = default );
	Task<DeleteEventsResponse> DeleteEvents( DeleteEventsRequest request, ProtoBuf.Grpc.CallContext context = default );
	/// <summary>
	/// This RegenerateAccessKeyRequest comes from the registered events namespace imported above,
	/// not from the operations or tools services.
	/// </summary>
	Task<RegenerateAccessKeyResponse> RegenerateAccessKey( RegenerateAccessKeyRequest request, ProtoBuf.Grpc.CallContext context = default );
}
