/*
 * The conversation and interaction begin and end points at which status messages are requested.
 */
namespace Galrobex.Platform.Inferencing.StatusMessaging;

public enum StatusScenario
{
    ConversationBegin,
    InteractionBegin,
    InteractionEnd,
    ConversationEnd,
}
