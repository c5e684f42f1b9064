/*
 * Code-behind that loads the XAML layout and, only in the designer, sets its own parameterless
 * view model so the designer has something to render.
 */
using Avalonia.Controls;
using Galrobex.Shell;

namespace Galrobex.Platform.UI;

public partial class AuthenticationAndRegistrationView : UserControl
{
    public AuthenticationAndRegistrationView()
    {
        InitializeComponent();

        if (UIEnvironment.DesignTime)
        {
            DataContext = new AuthenticationAndRegistrationVM();
        }
    }
}
