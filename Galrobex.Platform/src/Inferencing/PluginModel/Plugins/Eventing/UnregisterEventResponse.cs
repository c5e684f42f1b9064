/*
 * Declares an empty, schema-generated response that carries no data back.
 */
using Galrobex.Inferencing.SchemaGeneration;
using System.Text.Json;


namespace Galrobex.Inferencing.PluginModel.Plugins.Eventing
{
	[GenerateSchema]
	public class UnregisterEventResponse
	{

	}
}
