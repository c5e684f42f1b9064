/*
 * Carries the single required Guid of the schedule item to remove. If the id is omitted, it
 * arrives as Guid.Empty.
 */
using System.Text.Json.Serialization;
using Galrobex.Inferencing.SchemaGeneration;

namespace Galrobex.Inferencing.PluginModel.Plugins.Scheduler;

public class RemoveScheduleItemRequest
{
    [SchemaProperty(
        Required = true,
        Description = """
                      The unique identifier of the 'ScheduleItem' to remove.
                      """)]
    public Guid Id { get; set; }
}
