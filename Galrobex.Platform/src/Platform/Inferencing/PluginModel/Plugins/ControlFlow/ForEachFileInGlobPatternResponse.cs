/*
 * Defines the JSON response for running a child activity per file matched by a glob pattern. As
 * for ForEach, it names the batch, which Cancel takes, and says whether every child completed.
 * Outputs and errors sit in dictionaries keyed by matched file path rather than by position, and
 * both maps may be null as a whole.
 */
using System.Text.Json;
using System.Text.Json.Serialization;
using Calcium;
using Galrobex.Inferencing.ConversationModel;
using Galrobex.Inferencing.PluginModel;
using Galrobex.Inferencing.SchemaGeneration;
using Galrobex.Platform.Inferencing.PluginModel.Deferrability;

namespace Galrobex.Platform.Inferencing.PluginModel.Plugins.ControlFlow;

[GenerateSchema]
public class ForEachFileInGlobPatternResponse
{
	[SchemaProperty(
		Required = true,
		Description = "Identifier for auditability and possible cancellation.")]
	[JsonPropertyName("batchId")]
	public required Guid BatchId { get; set; }

	[SchemaProperty(
		Required = true,
		Description = "True if all child activities completed before Galrobex resumed the parent conversation.")]
	[JsonPropertyName("completed")]
	public required bool Completed { get; set; }

	[SchemaProperty(
		Description = "Optional results keyed by matched file path.\r\n" +
			"Values may be null if the child returned no text or did not complete.")]
	[JsonPropertyName("resultsByFilePath")]
	public Dictionary<string, string>? ResultsByFilePath { get; set; }

	[SchemaProperty(
		Description = "Optional error messages keyed by matched file path.")]
	[JsonPropertyName("errorsByFilePath")]
	public Dictionary<string, string>? ErrorsByFilePath { get; set; }
}
