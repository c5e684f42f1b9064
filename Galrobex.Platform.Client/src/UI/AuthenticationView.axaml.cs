/*
 * Code-behind for the sign-in view: it builds the controls declared in markup and, only in the
 * designer, supplies a parameterless view model so the bindings have data to preview.
 */
using Avalonia.Controls;
using Galrobex.Shell;

namespace Galrobex.Platform.UI
{
    public partial class AuthenticationView : UserControl
    {
        public AuthenticationView()
        {
            InitializeComponent();

            // Note do not put the below in InitializeComponent as InitializeComponent will stomp over the setting of the data context.
            if (UIEnvironment.DesignTime)
            {
                this.DataContext = new AuthenticationVM();
            }
        }
    }
}
