/*
 * The event registry (stored events and the tasks an event starts) is not in the source, so the
 * plugin stays abstract: it cannot be made, and no program registers it.
 */
namespace Galrobex.Inferencing.PluginModel.Plugins.Eventing;

public abstract partial class EventRegistryPlugin
{
	public abstract Task<RegisterEventResponse> RegisterEvent(RegisterEventRequest request, PluginContext pluginContext);

	public abstract Task<UnregisterEventResponse> UnregisterEvent(UnregisterEventRequest request, PluginContext pluginContext);

	public abstract Task<GetEventsResponse> GetEvents(GetEventsRequest request, PluginContext pluginContext);

	public abstract Task<DeleteTaskResponse> DeleteTask(DeleteTaskRequest request, PluginContext pluginContext);

	public abstract Task<PerformTaskWhenEventOccursResponse> PerformTaskWhenEventOccurs(PerformTaskWhenEventOccursRequest request, PluginContext pluginContext);
}
