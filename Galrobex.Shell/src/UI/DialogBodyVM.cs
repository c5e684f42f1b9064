/*
 * Observable holder for a dialog body; Body is set through Set so bindings update.
 */
using Calcium.ComponentModel;

namespace Galrobex.Shell.UI;

public class DialogBodyVM : ObservableBase
{
    public DialogBodyVM() : base(true)
    {
    }

    private object body;
    public required object Body
    {
        get => this.body;
        set => this.Set(ref this.body, value);
    }
}
