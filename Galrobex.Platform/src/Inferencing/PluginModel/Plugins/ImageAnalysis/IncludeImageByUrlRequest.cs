/*
 * Carries the web address of a PNG or JPG image. The address must exist and must report a
 * supported content type.
 */
using System.Text.Json.Serialization;
using Galrobex.Inferencing.SchemaGeneration;

namespace Galrobex.Inferencing.PluginModel.Plugins.ImageAnalysis;

public class IncludeImageByUrlRequest
{
    [SchemaProperty(Required = true,
        Description =
            "The URL of an image to provide to the assistant via a system message. Only PNG and JPG images are supported.")]
    [JsonPropertyName("imageUrl")]
    public string ImageUrl { get; set; }
}
