/*
 * JSON request naming the batch to cancel, serialized as "batchId" and marked required in the
 * generated schema.
 */
using Galrobex.Inferencing.SchemaGeneration;
using System;
using System.Text.Json.Serialization;

namespace Galrobex.Platform.Inferencing.PluginModel.Plugins.ControlFlow;

[GenerateSchema]
public class CancelRequest
{
    [SchemaProperty(Required = true)]
    [JsonPropertyName("batchId")]
    public Guid BatchId { get; set; }
}
