/*
 * Code-behind for the about panel: it gives the designer its own view model and calls OnViewShown
 * once the view joins the visual tree, skipping this when DataContext is null.
 */
using Avalonia.Controls;
using Avalonia.Interactivity;
using Galrobex.Shell;
using Avalonia;

namespace Galrobex.Platform.UI;

/// <summary>
/// Interaction logic for AboutView.axaml
/// </summary>
public partial class AboutView : UserControl
{
	public AboutView()
	{
		InitializeComponent();
		if (UIEnvironment.DesignTime)
			DataContext = new AboutVM();
	}

	AboutVM VM => (AboutVM)DataContext!;

	protected override void OnAttachedToVisualTree(VisualTreeAttachmentEventArgs e)
	{
		base.OnAttachedToVisualTree(e);
		VM?.OnViewShown();
	}
}
