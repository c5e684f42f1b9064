/*
 * Part of the server stand-in: the telemetry events recorded from the calls it served
 * (registrations begun, users made, consoles connected), which the system's owner reads one kind
 * at a time within an optional window of creation times, a page at a time.
 */
using Galrobex.Platform.RpcServices;
using Galrobex.Platform.Telemetry.RpcTelemetryService;
using ProtoBuf.Grpc;

namespace Galrobex.ServerStandIn;

public class TelemetryService(Store store) : ITelemetryService
{
	const long DefaultPageSize = 100;

	public Task<GetTelemetryEventsResponse> GetTelemetryEvents(GetTelemetryEventsRequest request, CallContext context = default)
	{
		var (userId, _) = store.Caller(context);
		lock (store.Sync)
		{
			if (!store.Users.Any(u => u.PublicId == userId && u.IsSystemOwner))
				throw Errors.PermissionDenied();

			var events = store.TelemetryEvents
				.Where(e => e.TelemetryDefinitionId == request.TelemetryDefinitionId
					&& (request.CreatedAfterInclusive is not { } after || e.CreatedOn >= after)
					&& (request.CreatedBeforeExclusive is not { } before || e.CreatedOn < before))
				.OrderByDescending(e => e.CreatedOn)
				.ToList();
			long pageSize = request.PagingParameters is { ItemsPerPageMax: > 0 } paging ? paging.ItemsPerPageMax : DefaultPageSize;
			long pageIndex = request.PagingParameters?.PageIndex ?? 0;

			return Task.FromResult(new GetTelemetryEventsResponse
			{
				TelemetryEventsPage = Store.Page(events, pageIndex, pageSize),
			});
		}
	}
}
