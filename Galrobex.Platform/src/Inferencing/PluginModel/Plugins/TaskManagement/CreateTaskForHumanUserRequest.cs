/*
 * Request shape a model fills in to describe a task for one or more human users. The
 * SchemaProperty texts are the model-facing guidance, and GenerateSchema marks the type for schema
 * generation. All three properties are required only in the generated schema; nothing shown checks
 * them at run time.
 */
using Galrobex.Inferencing.SchemaGeneration;

namespace Galrobex.Inferencing.PluginModel.Plugins.TaskManagement
{
	[GenerateSchema]
	public class CreateTaskForHumanUserRequest
	{
		[SchemaProperty(Required = true, Description = "A short name that represents the instructions, allowing the user or AI agent to distinguish between multiple tasks.\r\nThis text should be less than 50 characters.")]
		public string Title { get; set; }

		[SchemaProperty(Required = true, Description = "This is the important set of natural language instructions that will be followed by the user or an AI agent.\r\nThe assistant should compose these instructions to succinctly convey the instructions conveyed by the user.\r\nThis must be a step by step set of instructions that will allow the user or AI agent to carry out the task.\r\n**Important**: When referring to any user in the instructions, the assistant must provide the user name \r\nbecause the task will be carried out by a human user that does not know about user IDs.")]
		public string Instructions { get; set; }

		/// <summary>
		/// Users are passed by ID here, which is why the Instructions text asks for user names in
		/// the prose instead.
		/// </summary>
		[SchemaProperty(Required = true, Description = "The set of one or more user IDs that represent the human users that will be allowed to perform the task.")]
		public IList<Guid> UserIds { get; set; }
	}
}
