/*
 * Code-behind for the space storage panel: it builds the controls from markup and tells the view
 * model each time the view is attached to the visual tree, so the file list loads on first showing.
 */
using Avalonia.Controls;

namespace Galrobex.Platform.UI;

public partial class StorageView : UserControl
{
	public StorageView()
	{
		InitializeComponent();

		if (Shell.UIEnvironment.DesignTime)
			DataContext = new StorageVM();
	}

	/// <summary>
	/// Null while no DataContext is set; the cast throws for any other type.
	/// </summary>
	public StorageVM? VM => (StorageVM?)DataContext;

	protected override void OnAttachedToVisualTree(Avalonia.VisualTreeAttachmentEventArgs e)
	{
		base.OnAttachedToVisualTree(e);
		VM?.OnViewShown();
	}
}
