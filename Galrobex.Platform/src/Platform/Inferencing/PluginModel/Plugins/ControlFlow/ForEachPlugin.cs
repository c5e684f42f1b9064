/*
 * Defines the JSON shapes for a control-flow step that runs one child activity per input string.
 * The request carries the items and shared instructions. The response reports a batch id, whether
 * every child finished, and optional per-item outputs and errors. The schema attributes feed
 * generated schemas, and JsonPropertyName fixes the camel-case wire names.
 */
using System.Text.Json.Serialization;
using Galrobex.Inferencing.ConversationModel;
using Galrobex.Inferencing.PluginModel;
using Galrobex.Inferencing.SchemaGeneration;
using Galrobex.Platform.Inferencing.PluginModel.Deferrability;

namespace Galrobex.Platform.Inferencing.PluginModel.Plugins.ControlFlow;

[GenerateSchema]
public class ForEachRequest
{
	[SchemaProperty(
		Required = true,
		Description = "Items to process. Each string is passed verbatim to the child activity as 'item'.\r\n" +
			"The string may contain JSON or any other format.")]
	[JsonPropertyName("items")]
	public required string[] Items { get; set; }

	[SchemaProperty(
		Required = true,
		Description = "Instructions executed by the child activity LLM for each item.\r\n" +
			"Child activities should return short text (or nothing) and write large outputs to files.")]
	[JsonPropertyName("instructions")]
	public required string Instructions { get; set; }
}

[GenerateSchema]
public class ForEachResponse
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
		Description = "Optional per-item results aligned by index with the Items array.\r\n" +
			"Entries may be null if the child returned no text or did not complete.")]
	[JsonPropertyName("results")]
	public List<string>? Results { get; set; }

	[SchemaProperty(
		Description = "Optional per-item error messages aligned by index. Entries are null when no error occurred.")]
	[JsonPropertyName("errors")]
	public List<string>? Errors { get; set; }
}
