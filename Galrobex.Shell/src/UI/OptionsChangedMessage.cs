/*
 * Message type that carries the object reporting that options changed.
 */
namespace Galrobex.Shell.UI;

public class OptionsChangedMessage
{
    public object Sender { get; }
    
    public OptionsChangedMessage(object sender)
    {
        Sender = sender;
    }
}
