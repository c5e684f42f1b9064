/*
 * Loads the owner-confirmation markup and attaches its view model; in the designer only, it sets a
 * placeholder view model with a no-op proceed and a random key.
 */
using Avalonia.Controls;

using Galrobex.Shell;
using Galrobex.Shell.UI;

using System;

namespace Galrobex.Platform.UI;

public partial class OwnerConfirmationView : UserControl
{
    public OwnerConfirmationView()
    {
        InitializeComponent();
        new ViewModelAttacher().Attach<OwnerConfirmationVM>(this);
        if (UIEnvironment.DesignTime)
        {
            this.DataContext = new OwnerConfirmationVM(_ => { },
                                                       () => Guid.NewGuid());
        }
    }

    /// <summary>
    /// The cast yields null while DataContext is unset and throws if DataContext holds another
    /// type.
    /// </summary>
    public OwnerConfirmationVM VM => (OwnerConfirmationVM)DataContext!;
}
