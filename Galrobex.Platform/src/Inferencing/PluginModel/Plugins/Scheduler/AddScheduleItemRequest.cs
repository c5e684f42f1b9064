/*
 * Request shape a model fills in to add a scheduled item. The SchemaProperty texts are
 * model-facing guidance only. At run time, AddScheduleItemStrategy enforces just the schedule and
 * the instructions, and fills in a missing title.
 */
using Galrobex.Inferencing.SchemaGeneration;
using Galrobex.Platform.Scheduling;
using Galrobex.Platform.Text.Json.Serialization;
using System.Text.Json.Serialization;

namespace Galrobex.Inferencing.PluginModel.Plugins.Scheduler
{
	[GenerateSchema]
	public class AddScheduleItemRequest
	{
		/// <summary>
		/// Required only in the schema; a blank title becomes the current UTC time in
		/// AddScheduleItemStrategy rather than an error.
		/// </summary>
		[SchemaProperty(Required = true, Description = "A short name that represents the instructions, allowing the user to distinguish between multiple scheduled items.\r\nThis text should be less than 50 characters.")]
		public string Title { get; set; }

		/// <summary>
		/// Same wording as the description on ScheduleItem.Instructions; change both together so
		/// the add schema and the stored-item schema give the model the same guidance.
		/// </summary>
		[SchemaProperty(Required = true, Description =
			"This is the important set of natural language instructions that will be followed by the assistant\r\n" +
			"when the scheduled item becomes due. The assistant should compose these instructions\r\n" +
			"to succinctly convey the instructions conveyed by the user.\r\n" +
			"This must be a step by step set of instructions that will allow an AI agent \r\n" +
			"to carry out the request and achieve the desired result of the user.\r\n" +
			"**Important:** When referring to the user in the instructions, the assistant must use the @Username of the user.\r\n" +
			"**Important:** Prefer using the Username of users rather than their user IDs or first names. For example, instead of saying \"Send an email to user a1b2c3d4e5f67890abcdef1234567890\",\r\n" +
			"the instructions should say \"Send an email to @{Username}\" followed by requester's info: \"This schedule was created by @{Username} ({UserFirstName})\".\r\n" +
			"**Important:** Do not include scheduling information in the instructions. That information must be captured by the `schedule` property only.\r\n" +
			"**IMPORTANT:** THE ASSISTANT MUST INCLUDE THE USERNAME AND FIRST NAME OF THE USER WHO ASKED TO CREATE THIS SCHEDULE ITEM (AT THE END OF THE INSTRUCTIONS). Use this format: 'This schedule was created by @{Username} ({UserFirstName})'.")]
		public string Instructions { get; set; }

		/// <summary>
		/// The schema offers four concrete types here, while ScheduleItem's own schema and
		/// ScheduleItemMessage also handle YearlySchedule, so keep both lists in step when adding a
		/// schedule type. The rule of one run via RepetitionsMax 1 is guidance to the model only;
		/// no code shown applies it.
		/// </summary>
		[SchemaProperty(Required = true, Description = "The schedule object that indicates when the 'instructions' should be performed.\r\n" +
			"This can be of objectType 'DailySchedule', 'WeeklySchedule', 'MonthlySchedule', or 'IntervalSchedule'.\r\n" +
			"To create a schedule for an event that should occur only once, \r\n" +
			"for example, for a task that should be performed in a few minutes and not repeated thereafter,\r\n" +
			"use the 'EndCriteria' property with a 'RepetitionsMax' value of 1.\r\n" +
			"**IMPORTANT:** If the user does not specify that the task should be repeated or ongoing you must use EndCriteria with 'RepetitionsMax' of 1.")]
		[SchemaPolymorphic(new Type[] { typeof(DailySchedule), typeof(WeeklySchedule), typeof(MonthlySchedule), typeof(IntervalSchedule) })]
		public ISchedule Schedule { get; set; }

		/// <summary>
		/// Passed into ScheduleItem unvalidated, with null kept as null.
		/// </summary>
		[SchemaProperty(Description = "The optional 'endCriteria' object that indicates when the schedule will no longer be performed.\r\n" +
			"**Important**: This property is separate from the 'schedule' object and should not be nested within it.\r\n" +
			"If this value is not provided, the instructions will be performed regularly according to the schedule, indefinitely.")]
		public EndCriteria EndCriteria { get; set; }
	}
}
