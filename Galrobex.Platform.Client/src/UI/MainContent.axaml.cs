/*
 * Code-behind for the main area that tells its view model once that the view is shown, and opens
 * attached flyouts from the title bar. Attaching to the visual tree and changing the data context
 * both try the notification; the first one that finds a view model sends it.
 */
using Avalonia.Controls;
using Avalonia.Interactivity;
using Galrobex.Shell;
using Galrobex.Threading;

namespace Galrobex.Platform.UI;
public partial class MainContent : UserControl
{
    static readonly OneTimeGate designTimeConstructorGate = new OneTimeGate();

    public MainContent()
    {
        InitializeComponent();
        if (UIEnvironment.DesignTime)
            DataContext = new MainContentVM();
    }

    /// <summary>
    /// Set before OnViewShown runs, so that call happens at most once per control.
    /// </summary>
    private bool onViewShownCalled;

    private MainContentVM VM => (MainContentVM)DataContext!;

    public void Button_OnClick(object sender, RoutedEventArgs e)
    {
    }

    protected override void OnAttachedToVisualTree(Avalonia.VisualTreeAttachmentEventArgs e)
    {
        base.OnAttachedToVisualTree(e);
        NotifyViewShown();
    }

    void NotifyViewShown()
    {
        // A null DataContext casts to null, so nothing fires and the flag stays false for a later
        // attempt.
        if (!onViewShownCalled && VM is MainContentVM vm)
        {
            onViewShownCalled = true;
            vm.OnViewShown();
        }
    }

    protected override void OnDataContextChanged(System.EventArgs e)
    {
        base.OnDataContextChanged(e);
        NotifyViewShown();
    }

    private void Border_PointerPressed(object? sender, Avalonia.Input.PointerPressedEventArgs e)
    {
        // Opens the flyout set on the sender itself, so a control without an attached flyout shows
        // nothing.
        if (sender is Control control)
            Avalonia.Controls.Primitives.FlyoutBase.ShowAttachedFlyout(control);
    }

    private void HandleOrgAndSpaceChevronClick(object? sender, RoutedEventArgs e)
    {
        // The chevron button carries the web directory flyout, so clicking it opens that flyout.
        if (sender is Control control)
            Avalonia.Controls.Primitives.FlyoutBase.ShowAttachedFlyout(control);
    }
}
