/*
 * Defines a placeholder developer panel view model and the control that shows its DummyString.
 * When attached to the visual tree, the control calls OnViewShown on its DataContext if that is a
 * DeveloperVM, which runs the empty Populate outside design time. At design time the control
 * creates its own view model.
 */
using Calcium.UIModel;
using Galrobex.Shell;
using Galrobex.Shell.UI;
using System.Threading.Tasks;
using Avalonia.Controls;

using Avalonia;
using Avalonia.Markup.Xaml;
using Avalonia.Media.Imaging;

using System.Diagnostics.CodeAnalysis;
using DrawingPoint = System.Drawing.Point;
using Avalonia.LogicalTree;
using Calcium.Messaging;

using Avalonia.Input;
using Avalonia.Media;
using Calcium;
using Material.Icons;
using NuGet.Versioning;
using Velopack;
using Galrobex.Platform.Localizability;
using Galrobex.Platform.IdentityManagement.Authentication;
using Galrobex.Threading;

namespace Galrobex.Platform.UI;

public class DeveloperVM : VMBase, IMessageSubscriber<UserAuthenticationMessage>
{
	readonly OneTimeGate shownGate;
	string dummyString;

	/// <summary>
	/// Tells the compiler this constructor sets all required members, so callers need no object
	/// initializer.
	/// </summary>
	[SetsRequiredMembers]
	public DeveloperVM()
	{
		shownGate = new OneTimeGate();
		dummyString = "Foo";
        
		this.Header = new RegionItemHeader(
			() => ClientResources.DeveloperView_Title,
			() => MaterialIconKind.Hook);

		if (UIEnvironment.DesignTime)
			Populate();
	}

	public void OnViewShown()
	{
		if (!shownGate.IsOpen())
			return;

        if (UIEnvironment.DesignTime)
            return;
        
        Populate();
	}

    void Populate()
    {
    }

    #region IMessageSubscriber
    Task IMessageSubscriber<UserAuthenticationMessage>.ReceiveMessageAsync(UserAuthenticationMessage message)
    {
        return Task.CompletedTask;
    }
    #endregion

    #region POCOs
    public string DummyString
    {
        get => dummyString;
        set => Set(ref dummyString, value);
    }
    #endregion
}

public partial class DeveloperView : UserControl
{
    public DeveloperView()
    {
        InitializeComponent();
        
        if (UIEnvironment.DesignTime)
        {
            this.DataContext = new DeveloperVM();
        }
    }

    /// <summary>
    /// Null when DataContext is unset or of another type, which is why callers use the
    /// null-conditional.
    /// </summary>
    public DeveloperVM? VM => this.DataContext as DeveloperVM;

    #region Overrides

    protected override void OnAttachedToVisualTree(VisualTreeAttachmentEventArgs e)
	{
		base.OnAttachedToVisualTree(e);

        // Runs on every attachment, so reattaching calls OnViewShown again and the gate decides
        // whether Populate runs.
        VM?.OnViewShown();
    }
    #endregion
}
