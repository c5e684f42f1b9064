/*
 * Code-behind that forwards the view's attachment and row clicks to its view model, and supplies a
 * sample view model in the designer.
 */
using Avalonia;
using Avalonia.Controls;
using Avalonia.Input;
using Galrobex.Shell;

namespace Galrobex.Platform.UI
{
    public partial class SpaceSelector : UserControl
    {
        public SpaceSelector()
        {
            this.InitializeComponent();

            if (UIEnvironment.DesignTime)
                this.DataContext = new SpaceSelectorVM();
        }

        public SpaceSelectorVM? VM => DataContext as SpaceSelectorVM;

        protected override void OnAttachedToVisualTree(VisualTreeAttachmentEventArgs e)
        {
            base.OnAttachedToVisualTree(e);

            VM?.OnViewShown();
        }

        /// <summary>
        /// Row release passes no sender; the view model learns which space was clicked only through
        /// the list's two-way SelectedSpace binding.
        /// </summary>
        private void InputElement_OnPointerReleased(object? sender, PointerReleasedEventArgs e)
        {
            VM?.HandleSpaceClick();
        }
    }
}
