/*
 * Empty request shape: listing takes no parameters.
 */
using Galrobex.Inferencing.SchemaGeneration;

namespace Galrobex.Inferencing.PluginModel.Plugins.Scheduler
{
	[GenerateSchema]
	public class GetScheduleItemsRequest
	{
	}
}
