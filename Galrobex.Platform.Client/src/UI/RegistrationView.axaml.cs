/*
 * Loads the sign-up markup and, only in the designer, binds a sample view model.
 */
using global::Galrobex.Shell;

using Avalonia.Controls;

namespace Galrobex.Platform.UI;

public partial class RegistrationView : UserControl {
    public RegistrationView() {
        InitializeComponent();

        // Outside the designer, this constructor leaves DataContext unset.
        if (UIEnvironment.DesignTime) {
            DataContext = new RegistrationVM();
        }
    }
}
