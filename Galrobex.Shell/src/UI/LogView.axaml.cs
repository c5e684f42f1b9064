/*
 * Code-behind for the log table; the first time the grid's template is applied, it sorts the first
 * column, Time, newest first.
 */
using System;
using System.ComponentModel;
using Avalonia.Controls;
using Avalonia.Controls.Primitives;

namespace Galrobex.Shell.UI;

public partial class LogView : UserControl
{
	public LogView()
	{
		InitializeComponent();
		
		if (UIEnvironment.DesignTime)
			DataContext = new LogVM();
	}

	public LogVM VM => (LogVM) DataContext;

	private void TemplatedControl_OnTemplateApplied(object? sender, TemplateAppliedEventArgs e)
	{
		if (sender == null)
			throw new InvalidOperationException("Sender should not be null.");

		DataGrid dataGrid = (DataGrid)sender;
		dataGrid.Columns[0].Sort(ListSortDirection.Descending);
		
		// Unsubscribing makes the sort run only once, so a later template reapply won't override a
		// sort the user has chosen.
		dataGrid.TemplateApplied -= TemplatedControl_OnTemplateApplied;
	}
}
