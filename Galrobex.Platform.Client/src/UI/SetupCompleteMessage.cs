/*
 * Declares SetupCompleteMessage, an empty class with no members.
 */
namespace Galrobex.Platform.UI;

public class SetupCompleteMessage
{
}
