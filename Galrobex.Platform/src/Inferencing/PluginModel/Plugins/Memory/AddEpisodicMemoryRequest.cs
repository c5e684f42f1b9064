/*
 * Describes one episodic memory to store: a single required text field whose schema description
 * asks the assistant for a short summary. Text has no JsonPropertyName, so its JSON key follows
 * the serializer options.
 */
using System.Text.Json.Serialization;
using Galrobex.Inferencing.SchemaGeneration;

namespace Galrobex.Inferencing.PluginModel.Plugins.Memory;

[GenerateSchema]
public class AddEpisodicMemoryRequest
{
    [SchemaProperty(Required = true,
        Description = "This property should succinctly summarize the observation or experience, capturing only the most essential information. Keep the description as short as possible to minimize database storage while ensuring it remains meaningful and highlights the key points of the event. Avoid unnecessary details or verbosity. For example: 'Analysis of `rtsp://galrobex:<%=Key:WebCam%>@203.0.113.11:554/cam/realmonitor?channel=1&subtype=0` detected a safety hazard: box blocking aisle.'")]
    public string Text { get; set; }
}
