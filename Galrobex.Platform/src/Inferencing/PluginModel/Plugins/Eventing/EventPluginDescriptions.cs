/*
 * Holds schema description texts for registering a task against an event, as const strings that C#
 * accepts as attribute arguments. The nested class groups the texts by the request they describe,
 * in the same way as the scheduler descriptions.
 */
namespace Galrobex.Inferencing.PluginModel.Plugins.Eventing;

internal class EventPluginDescriptions
{
    internal class RegisterTaskForEventRequest
    {
        /// <summary>
        /// The title rule matches the scheduler's: under 50 characters, asked of the assistant but
        /// not checked in code.
        /// </summary>
        public const string Title = """
                                    A short name that represents the instructions, allowing the user to distinguish between multiple items.
                                    This text should be less than 50 characters.
                                    """;

        public const string Instructions = """
                                           This is the important set of natural language instructions that will be followed by the assistant
                                           when the event occurs. The assistant should compose these instructions
                                           to succinctly convey the instructions conveyed by the user.
                                           This must be a step by step set of instructions that will allow an AI agent 
                                           to carry out request to achieve the desired result of the user.
                                           **Important**: When referring to the user in the instructions, the assistant must use the @Username of the user.
                                           **Important**: Prefer using the Username of users rather than their user IDs or first names. For example, instead of saying "Send an email to user a1b2c3d4e5f67890abcdef1234567890",
                                           the instructions should say "Send an email to @Alex".
                                           **Important**: Do not include event information in the instructions. That information must be captured by the `eventName` property only.
                                           """;
    }
}
