/*
 * Declares an empty response for adding an episodic memory.
 */
using System.Text.Json.Serialization;
using Galrobex.Inferencing.SchemaGeneration;

namespace Galrobex.Inferencing.PluginModel.Plugins.Memory;

[GenerateSchema]
public class AddEpisodicMemoryResponse
{
}
