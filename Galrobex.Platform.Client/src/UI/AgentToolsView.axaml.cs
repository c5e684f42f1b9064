/*
 * Code-behind for the tools screen that gives the designer a sample view model and tells the bound
 * view model whenever the view is shown.
 */
using Galrobex.Platform.Localizability;
using Galrobex.Shell;
using Avalonia.Controls;

namespace Galrobex.Platform.UI;

public partial class AgentToolsView : UserControl
{
	public AgentToolsView()
	{
		InitializeComponent();

		if(UIEnvironment.DesignTime)
		{
			DataContext = new AgentToolsVM();
		}
	}

	private AgentToolsVM VM => (AgentToolsVM)this.DataContext!;

	protected override void OnAttachedToVisualTree(Avalonia.VisualTreeAttachmentEventArgs e)
	{
		base.OnAttachedToVisualTree(e);
		// A null DataContext casts to null, so the call is skipped until a view model is assigned.
		VM?.OnViewShown();
	}

}
