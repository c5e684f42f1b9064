/*
 * Holds the schema description texts for a schedule item request as const strings, which C#
 * accepts as attribute arguments. The nested class groups the texts by the request they describe.
 */
using System.Text.Json.Serialization;

namespace Galrobex.Inferencing.PluginModel.Plugins.Scheduler;

internal class SchedulerSchemaDescriptions
{
    internal class ScheduleItemRequest
    {
        /// <summary>
        /// In a raw string literal the indentation up to the closing quotes is stripped, so the
        /// text starts at "A short name". The 50 character limit is only asked of the assistant; no
        /// code here enforces it.
        /// </summary>
        public const string Title = """
                                    A short name that represents the instructions, allowing the user to distinguish between multiple scheduled items.
                                    This text should be less than 50 characters.
                                    """;


        public const string Instructions = """
                                           This is the important set of natural language instructions that will be followed by the assistant
                                           when the scheduled item becomes due. The assistant should compose these instructions
                                           to succinctly convey the instructions conveyed by the user.
                                           This must be a step by step set of instructions that will allow an AI agent 
                                           to carry out the request and achieve the desired result of the user.
                                           **Important:** When referring to the user in the instructions, the assistant must use the @Username of the user.
                                           **Important:** Prefer using the Username of users rather than their user IDs or first names. For example, instead of saying "Send an email to user a1b2c3d4e5f67890abcdef1234567890",
                                           the instructions should say "Send an email to @{Username}" followed by requester's info: "This schedule was created by @{Username} ({UserFirstName})".
                                           **Important:** Do not include scheduling information in the instructions. That information must be captured by the `schedule` property only.
                                           **IMPORTANT:** THE ASSISTANT MUST INCLUDE THE USERNAME AND FIRST NAME OF THE USER WHO ASKED TO CREATE THIS SCHEDULE ITEM (AT THE END OF THE INSTRUCTIONS). Use this format: 'This schedule was created by @{Username} ({UserFirstName})'.
                                           """;
    }
}
