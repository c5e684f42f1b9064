/*
 * Code-behind for the operations list: the constructor loads the markup and passes OperationsVM to
 * ViewModelAttacher, and at design time sets an OperationsVM as the data context.
 */
using Avalonia.Controls;
using Galrobex.Platform.UI;
using Galrobex.Shell;

namespace Galrobex.Platform.UI
{
    public partial class OperationsView : UserControl
    {
        public OperationsView()
        {
            InitializeComponent();
            new ViewModelAttacher().Attach<OperationsVM>(this);
            if (UIEnvironment.DesignTime)
            {
                DataContext = new OperationsVM();
            }
        }

        /// <summary>
        /// A hard cast that throws InvalidCastException if the data context is some other type, and
        /// returns null when no data context is set.
        /// </summary>
        public OperationsVM VM => (OperationsVM)DataContext;

        #region Event handler

        private void SelectingItemsControl_OnSelectionChanged(object? sender, SelectionChangedEventArgs e)
        {
        }

        #endregion
    }
}
