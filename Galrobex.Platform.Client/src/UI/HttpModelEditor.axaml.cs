/*
 * Code-behind for the model editor view: loads its markup, creates a sample view model only at
 * design time, and calls the view model's OnViewShown each time the control is attached to the
 * visual tree.
 */
using Avalonia;
using Avalonia.Controls;
using Avalonia.Markup.Xaml;

namespace Galrobex.Platform.UI
{
    public partial class HttpModelEditor : UserControl
    {
        public HttpModelEditor()
        {
            InitializeComponent();

            if (Galrobex.Shell.UIEnvironment.DesignTime)
                DataContext = new HttpModelEditorVM();
        }

        protected override void OnAttachedToVisualTree(VisualTreeAttachmentEventArgs e)
        {
            base.OnAttachedToVisualTree(e);
            // Skipped while DataContext is null.
            VM?.OnViewShown();
        }

        /// <summary>
        /// A DataContext of any other type throws InvalidCastException here.
        /// </summary>
        public HttpModelEditorVM VM => (HttpModelEditorVM)DataContext;
    }
}
