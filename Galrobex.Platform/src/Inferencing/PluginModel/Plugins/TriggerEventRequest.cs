/*
 * Request body for triggering an event: the event's name and string arguments handed to its
 * handler, with JSON names and schema metadata set by attributes.
 */
using System.Text.Json.Serialization;
using Galrobex.Inferencing.SchemaGeneration;

namespace Galrobex.Inferencing.PluginModel.Plugins;

[GenerateSchema]
public class TriggerEventRequest
{
    [JsonPropertyName("eventName")]
    [SchemaProperty(Required = true, Description = "The name of the event.")]
    public string EventName { get; set; } = null!;

    [SchemaProperty(Required = true, Description = "The dictionary of event arguments that are provided to the handler.")]
    [JsonPropertyName("eventArguments")]
    public Dictionary<string, string> EventArguments { get; set; } = null!;
}
