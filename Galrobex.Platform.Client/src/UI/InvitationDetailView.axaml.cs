/*
 * Placeholder invitation view; its view model is attached at construction, and at design time a
 * new one is assigned directly.
 */
using Avalonia.Controls;
using Galrobex.Shell;

namespace Galrobex.Platform.UI;

public partial class InvitationDetailView : UserControl
{
    public InvitationDetailView()
    {
        InitializeComponent();

        new ViewModelAttacher().Attach<InvitationDetailVM>(this);

        if (UIEnvironment.DesignTime)
            DataContext = new InvitationDetailVM();
    }

    /// <summary>
    /// Returns null if DataContext is unset; throws InvalidCastException if it holds another type.
    /// </summary>
    public InvitationDetailVM VM => (InvitationDetailVM)DataContext!;
}
