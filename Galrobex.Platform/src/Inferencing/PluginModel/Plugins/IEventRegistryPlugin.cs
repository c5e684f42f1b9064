/*
 * Tool contract for named events that an external API can raise to run stored tasks. The intended
 * sequence is RegisterEvent to create the name, PerformTaskWhenEventOccurs to attach instructions,
 * GetEvents to inspect, and DeleteTask or UnregisterEvent to remove; the method descriptions steer
 * the model along that sequence.
 */
using Calcium.InversionOfControl;
using Galrobex.Inferencing.PluginModel.Plugins.Eventing;
using Galrobex.Inferencing.SchemaGeneration;

namespace Galrobex.Inferencing.PluginModel.Plugins
{
    [GenerateSchema(Name = PluginName)]
    [DefaultType(typeof(EventRegistryPlugin), Singleton = true)]
    public interface IEventRegistryPlugin : IPlugin
    {
        public const string PluginName = "EventRegistry";
        
        /// <summary>
        /// The description forbids using this call to attach tasks and names
        /// PerformTaskWhenEventOccurs, so renaming that method means editing this text.
        /// </summary>
        [SchemaMethod(Description = @"Registers an event name that can be used by a remote API to trigger a set of tasks.
Do not use this method to add a task to an event! If the event already exists, call 'PerformTaskWhenEventOccurs' to add the task to the event.")]
        Task<RegisterEventResponse> RegisterEvent(
            RegisterEventRequest request, PluginContext pluginContext);
        
        
        /// <summary>
        /// Described as removing the event together with every task attached to it, whereas
        /// DeleteTask removes one task.
        /// </summary>
        [SchemaMethod(Description = "Deletes the specified event and its associated registered tasks (if any).")]
        Task<UnregisterEventResponse> UnregisterEvent(
            UnregisterEventRequest request, PluginContext pluginContext);


        [SchemaMethod(Description = "Gets the list of event names and there associated registered tasks (if any).")]
        Task<GetEventsResponse> GetEvents(
            GetEventsRequest request, PluginContext pluginContext);


        [SchemaMethod(Description = "Deletes the specified task, such that when its associated event occurs, the task will no longer be performed.")]
        Task<DeleteTaskResponse> DeleteTask(
            DeleteTaskRequest request, PluginContext pluginContext);
        
        
        [SchemaMethod(Description = "Adds instructions that are set to be performed according when the specified event is received from an external system.")]
        Task<PerformTaskWhenEventOccursResponse> PerformTaskWhenEventOccurs(
            PerformTaskWhenEventOccursRequest request, PluginContext pluginContext);


    }
}
