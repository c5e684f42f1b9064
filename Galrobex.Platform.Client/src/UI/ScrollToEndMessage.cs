/*
 * Asks the chat view to scroll to its last message.
 */
namespace Galrobex.Platform.UI;

public class ScrollToEndMessage
{
}
