/*
 * Declares one unary gRPC call that fetches telemetry events with a single request and response
 * message.
 */
using Galrobex.Platform.Telemetry.RpcTelemetryService;
using ProtoBuf.Grpc;
using ProtoBuf.Grpc.Configuration;

namespace Galrobex.Platform.RpcServices;

[Service( "galrobex.platform.v1.TelemetryService" )]
public interface ITelemetryService
{
	Task<GetTelemetryEventsResponse> GetTelemetryEvents( GetTelemetryEventsRequest request, ProtoBuf.Grpc.CallContext context = default );
}
