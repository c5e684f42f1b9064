/*
 * Returns the id that was sent for removal. It is set once through the constructor, so the
 * assistant can match this reply to its call.
 */
using System.Text.Json.Serialization;
using Galrobex.Inferencing.SchemaGeneration;

namespace Galrobex.Inferencing.PluginModel.Plugins.Scheduler;

public class RemoveScheduleItemResponse
{
    public RemoveScheduleItemResponse(Guid id)
    {
        Id = id;
    }

    [SchemaProperty(
        Required = true,
        Description = """
                      The unique identifier of the 'ScheduleItem' that was sent for removal.
                      This value allows the assistant to correlate the API call with its response.
                      """)]
    public Guid Id { get; set; }
}
