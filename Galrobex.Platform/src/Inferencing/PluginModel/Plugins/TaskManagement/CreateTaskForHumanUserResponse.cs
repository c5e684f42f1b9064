/*
 * Empty result shape for task creation, carrying no properties.
 */
using Galrobex.Inferencing.SchemaGeneration;

namespace Galrobex.Inferencing.PluginModel.Plugins.TaskManagement
{
	[GenerateSchema]
	public class CreateTaskForHumanUserResponse
	{
	}
}
