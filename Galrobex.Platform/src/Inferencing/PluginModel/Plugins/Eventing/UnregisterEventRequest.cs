/*
 * Carries the name of the event to unregister, under the same eventName JSON key that registration
 * uses.
 */
using System.Text.Json.Serialization;
using Galrobex.Inferencing.SchemaGeneration;

namespace Galrobex.Inferencing.PluginModel.Plugins.Eventing;

[GenerateSchema]
public class UnregisterEventRequest
{
    [SchemaProperty(Required = true,
        Description =
            "The name of the event provided by the user. ")]
    [JsonPropertyName("eventName")]
    public string EventName { get; set; }
}
