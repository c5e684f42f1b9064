/*
 * Builds the sign-up input fields by loading this control's markup when constructed.
 */
using Avalonia.Controls;

namespace Galrobex.Platform.UI
{
    public partial class RegistrationFieldsView : UserControl
    {
        public RegistrationFieldsView()
        {
            InitializeComponent(true);
        }
    }
}
