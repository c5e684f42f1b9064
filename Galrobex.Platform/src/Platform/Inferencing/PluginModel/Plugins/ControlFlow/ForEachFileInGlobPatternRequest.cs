/*
 * JSON request that asks for instructions to be run once for each file in isolated storage matched
 * by a glob pattern. Both properties are required, both by the C# required modifier and in the
 * generated schema, and are serialized as "globPattern" and "instructions".
 */
using Galrobex.Inferencing.SchemaGeneration;
using System.Text.Json.Serialization;

namespace Galrobex.Platform.Inferencing.PluginModel.Plugins.ControlFlow;

/// <summary>
/// Each SchemaProperty description repeats its XML summary using \r\n line breaks, so the two texts
/// must be edited together to stay the same.
/// </summary>
[GenerateSchema]
public class ForEachFileInGlobPatternRequest
{
    /// <summary>
    /// Glob pattern used to match files in isolated storage.
    /// Examples:
    /// - 'incoming/images/*.jpg'
    /// - 'data/**/*.png'
    /// </summary>
    [SchemaProperty(Required = true,
        Description = "Glob pattern used to match files in isolated storage.\r\nExamples:\r\n- 'incoming/images/*.jpg'\r\n- 'data/**/*.png'")]
    [JsonPropertyName("globPattern")]
    public required string GlobPattern { get; set; }

    /// <summary>
    /// Instructions executed by the child activity LLM for each matched file.
    /// The child receives 'filePath' (string) and should return short text (or nothing).
    /// </summary>
    [SchemaProperty(Required = true,
        Description = "Instructions executed by the child activity LLM for each matched file.\r\nThe child receives 'filePath' (string) and should return short text (or nothing).")]
    [JsonPropertyName("instructions")]
    public required string Instructions { get; set; }
}
