/*
 * Receives text that was pasted, for the implementer to handle.
 */
namespace Galrobex.Platform.UI;

interface IPastedTextHandler
{
    void HandleTextPasted(string text);
}
