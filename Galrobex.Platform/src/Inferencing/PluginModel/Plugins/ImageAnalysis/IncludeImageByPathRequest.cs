/*
 * Carries the path of a stored PNG or JPG image. A leading "./" is accepted, and the path must
 * stay inside the space's home directory.
 */
using System.Text.Json.Serialization;
using Galrobex.Inferencing.SchemaGeneration;

namespace Galrobex.Inferencing.PluginModel.Plugins.ImageAnalysis;

public class IncludeImageByPathRequest
{
    [SchemaProperty(Required = true,
        Description =
            "The Path to an image in storage to provide to the assistant via a system message. Only PNG and JPG images are supported.")]
    [JsonPropertyName("imagePath")]
    public string ImagePath { get; set; }
}
