/*
 * Sets up the workflow editor view: it hands itself to ViewModelAttacher for
 * ScheduledWorkflowEditorVM, builds that view model directly at design time, and exposes the
 * DataContext as that type.
 */
using Avalonia.Collections;
using Avalonia.Controls;
using Avalonia.Controls.Primitives;
using Avalonia.Data;
using Avalonia.Interactivity;
using Avalonia.Layout;
using Avalonia.Markup.Xaml;
using Avalonia.Media;
using Calcium;
using Galrobex.Platform;
using Galrobex.Platform.UI;
using Galrobex.Shell.Commanding;
using Galrobex.Shell.Localizability;
using Galrobex.Shell.Logging;

namespace Galrobex.Platform.UI;

public partial class ScheduledWorkflowEditor : UserControl
{
	public ScheduledWorkflowEditor()
	{
		InitializeComponent();

		ViewModelAttacher dp = new();
        dp.Attach<ScheduledWorkflowEditorVM>(this);

        // At design time the DataContext is set to a newly constructed view model.
        if (Galrobex.Shell.UIEnvironment.DesignTime)
        {
            this.DataContext = new ScheduledWorkflowEditorVM();
        }
	}

	public ScheduledWorkflowEditorVM VM
	{
		// A null DataContext returns null; any other type throws InvalidCastException.
		get => (ScheduledWorkflowEditorVM)this.DataContext;
	}
}
