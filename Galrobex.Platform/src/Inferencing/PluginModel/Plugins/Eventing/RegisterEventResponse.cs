/*
 * Declares an empty response returned after registering an event.
 */
using System.Text.Json.Serialization;
using Galrobex.Inferencing.SchemaGeneration;

namespace Galrobex.Inferencing.PluginModel.Plugins.Eventing;

[GenerateSchema]
public class RegisterEventResponse
{
}
