/*
 * Code-behind for the introduction view: it builds its controls, attaches a SetupIntroVM through
 * ViewModelAttacher, and at design time supplies one whose proceed callback does nothing.
 */
using Avalonia.Controls;
using Avalonia.Markup.Xaml;
using Galrobex.Platform.Localizability;
using Galrobex.Shell;
using Galrobex.Shell.Localizability;

namespace Galrobex.Platform.UI
{
    public partial class SetupIntroView : UserControl
    {
        public SetupIntroView()
        {
            InitializeComponent();
            new ViewModelAttacher().Attach<SetupIntroVM>(this);
            if (UIEnvironment.DesignTime)
                this.DataContext = new SetupIntroVM(vm => { });
        }

        /// <summary>
        /// A DataContext of another type makes this cast throw, while a null DataContext returns
        /// null.
        /// </summary>
        public SetupIntroVM VM => (SetupIntroVM)DataContext;
    }
}
