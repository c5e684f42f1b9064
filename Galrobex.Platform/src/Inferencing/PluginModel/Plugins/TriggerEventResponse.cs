/*
 * Empty response for triggering an event; it still gets a generated schema.
 */
using Galrobex.Inferencing.SchemaGeneration;

namespace Galrobex.Inferencing.PluginModel.Plugins;

[GenerateSchema]
public class TriggerEventResponse
{

}
