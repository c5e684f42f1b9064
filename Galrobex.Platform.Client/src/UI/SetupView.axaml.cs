/*
 * Shows the setup steps, takes its SetupVM from ViewModelAttacher, and clears the VM's InProgress
 * flag once removed from the visual tree.
 */
using Avalonia.Controls;
using Avalonia.Markup.Xaml;
using Galrobex.Shell;
using System.Diagnostics.CodeAnalysis;

namespace Galrobex.Platform.UI;

public partial class SetupView : UserControl
{
	public SetupView()
	{
		InitializeComponent();
		new ViewModelAttacher().Attach<SetupVM>(this);
		if (UIEnvironment.DesignTime)
			DataContext = new SetupVM();
	}

	public SetupVM VM => (SetupVM)DataContext!;

	protected override void OnDetachedFromVisualTree(Avalonia.VisualTreeAttachmentEventArgs e)
	{
		base.OnDetachedFromVisualTree(e);
		// Casting a null DataContext yields null, so this check skips the reset when no VM is
		// attached.
		if (VM != null)
			VM.InProgress = false;
	}

}
