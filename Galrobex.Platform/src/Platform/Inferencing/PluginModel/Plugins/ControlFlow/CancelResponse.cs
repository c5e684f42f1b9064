/*
 * JSON response with a required "cancelled" flag, as declared in the generated schema.
 */
using Galrobex.Inferencing.SchemaGeneration;
using System.Text.Json.Serialization;

namespace Galrobex.Platform.Inferencing.PluginModel.Plugins.ControlFlow;

[GenerateSchema]
public class CancelResponse
{
    [SchemaProperty(Required = true)]
    [JsonPropertyName("cancelled")]
    public bool Cancelled { get; set; }
}
