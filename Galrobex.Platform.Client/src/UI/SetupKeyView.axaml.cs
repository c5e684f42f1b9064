/*
 * Code-behind for the access key view: it builds its controls, attaches a SetupKeyVM through
 * ViewModelAttacher, and at design time supplies one with a no-op proceed callback.
 */
using Avalonia.Controls;
using Avalonia.Markup.Xaml;
using Galrobex.Platform.Localizability;
using Galrobex.Platform.UI;
using Galrobex.Shell;

namespace Galrobex.Platform.UI
{
    public partial class SetupKeyView : UserControl
    {
        public SetupKeyView()
        {
            InitializeComponent();
            new ViewModelAttacher().Attach<SetupKeyVM>(this);
            if (UIEnvironment.DesignTime)
                this.DataContext = new SetupKeyVM(vm => { });
        }

        /// <summary>
        /// The cast throws if DataContext holds another type.
        /// </summary>
        public SetupKeyVM VM => (SetupKeyVM)DataContext;
    }
}
