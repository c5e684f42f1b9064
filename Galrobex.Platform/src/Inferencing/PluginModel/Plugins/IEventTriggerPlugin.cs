/*
 * Tool contract for raising a previously registered event so that another agent carries out its
 * tasks; unlike most plugin contracts here, it declares no DefaultType.
 */
using Galrobex.Inferencing.SchemaGeneration;

namespace Galrobex.Inferencing.PluginModel.Plugins;

[GenerateSchema(Name = PluginName)]
public interface IEventTriggerPlugin : IPlugin
{
    public const string PluginName = "EventTrigger";

    [SchemaMethod(Description = @"Triggers an event that was previously registered in the system. When the event is triggered another AI agent will action the tasks associated with the event.")]
    Task<TriggerEventResponse> TriggerEvent(
        TriggerEventRequest request, PluginContext pluginContext);
}
