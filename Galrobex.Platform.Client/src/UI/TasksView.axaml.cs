/*
 * Loads the markup, gives a sample TasksVM at design time, and calls OnViewShown on the bound
 * TasksVM each time the control enters the visual tree.
 */
using Avalonia.Controls;
using Avalonia;

namespace Galrobex.Platform.UI;

public partial class TasksView : UserControl {

    public TasksView() {
        InitializeComponent();
        if (Shell.UIEnvironment.DesignTime) {
            DataContext = new TasksVM();
        }
    }

    public TasksVM VM => DataContext as TasksVM;

    /// <summary>
    /// Runs on every attach, not once, and DataContext must already be a TasksVM here, since the
    /// hard cast throws otherwise.
    /// </summary>
    protected override void OnAttachedToVisualTree(VisualTreeAttachmentEventArgs e) {
        base.OnAttachedToVisualTree(e);
        ((TasksVM)DataContext).OnViewShown();
    }
}
