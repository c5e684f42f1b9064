/*
 * Pairs a title with natural-language instructions. ScheduleItem copies both strings out in its
 * constructor rather than keeping this object.
 */
using Galrobex.Inferencing.SchemaGeneration;
using Galrobex.Platform.DataModel;
using Galrobex.Platform.Scheduling;
using Galrobex.Platform.Text.Json.Serialization;
using ProtoBuf;
using System.Text.Json.Serialization;

namespace Galrobex.Inferencing.PluginModel.Plugins.Scheduler
{
	public class ActivityAction
	{
		/// <summary>
		/// No validation is done: null or blank values are stored as given, and
		/// AddScheduleItemStrategy replaces a blank title before building one.
		/// </summary>
		public ActivityAction(string title, string instructions)
		{
			this.Title = title;
			this.Instructions = instructions;
		}

		public string Title { get; set; }

		public string Instructions { get; set; }
	}
}
