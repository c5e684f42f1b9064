/*
 * Result of an add, carrying the new item's ExternalId; Id is nullable in type, but the only
 * constructor always sets it.
 */
using Galrobex.Inferencing.SchemaGeneration;

namespace Galrobex.Inferencing.PluginModel.Plugins.Scheduler
{
	[GenerateSchema]
	public class AddScheduleItemResponse
	{
		public AddScheduleItemResponse(Guid id)
		{
			this.Id = id;
		}

		[SchemaProperty(Description = "The unique identifier of the schedule that was added.\r\n" +
			$"This value is the 'id' of an schedule object that was created.")]
		public Guid? Id { get; }
	}
}
