/*
 * Empty response for task assignment; it still gets a generated schema.
 */
using Galrobex.Inferencing.SchemaGeneration;

namespace Galrobex.Inferencing.PluginModel.Plugins.Workflow;

[GenerateSchema]
public class AssignTaskToUserResponse
{
}
