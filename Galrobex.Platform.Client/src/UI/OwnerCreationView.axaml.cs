/*
 * Loads the owner-creation markup and attaches its view model; in the designer only, it sets a
 * placeholder view model whose proceed does nothing.
 */
using Avalonia.Controls;

using Galrobex.Shell;
using Galrobex.Shell.UI;


namespace Galrobex.Platform.UI;

public partial class OwnerCreationView : UserControl
{
    public OwnerCreationView()
    {
        InitializeComponent();
        new ViewModelAttacher().Attach<OwnerCreationVM>(this);
        if (UIEnvironment.DesignTime)
            this.DataContext = new OwnerCreationVM(_ => { });
    }

    public OwnerCreationVM VM => (OwnerCreationVM)DataContext!;
}
