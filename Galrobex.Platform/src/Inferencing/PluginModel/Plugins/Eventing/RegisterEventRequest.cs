/*
 * Carries one required field, the user's chosen event name, read from the JSON key eventName. The
 * name is later referenced through the <%=Event:eventName%> token.
 */
using System.Text.Json.Serialization;
using Galrobex.Inferencing.SchemaGeneration;

namespace Galrobex.Inferencing.PluginModel.Plugins.Eventing;

[GenerateSchema]
public class RegisterEventRequest
{
    [SchemaProperty(Required = true,
        Description =
            "The name of the event provided by the user. This can later be used by the user to refer to the event using the token replacement convention <%=Event:eventName%>.")]
    [JsonPropertyName("eventName")]
    public string EventName { get; set; }
}
