/*
 * Supplies the tile list for the administration view. Children starts empty and Populate adds the
 * settings, telemetry and users tiles: from the constructor at design time, and otherwise from
 * OnViewShown behind shownGate. The view picks each tile's template by its runtime type.
 */
using Calcium;
using Calcium.Messaging;
using Material.Icons;
using Galrobex.Platform.Localizability;
using Galrobex.Threading;
using System.Collections.ObjectModel;
using System.Diagnostics.CodeAnalysis;

namespace Galrobex.Platform.UI;

public class SystemAdministrationVM : VMBase,
    IMessageSubscriber<Platform.IdentityManagement.Authentication.UserAuthenticationMessage>
{
    private ObservableCollection<VMBase> children;
    private readonly OneTimeGate shownGate = new();

    [SetsRequiredMembers]
    public SystemAdministrationVM()
    {
        children = [];

        Header = new RegionItemHeader(() => ClientResources.SystemAdministration_Title, () => MaterialIconKind.AdministratorOutline);

        if (Shell.UIEnvironment.DesignTime)
            Populate();
    }

    public ObservableCollection<VMBase> Children
    {
        get => children;
        set => Set(ref children, value);
    }

    public void OnViewShown()
    {
        if (!shownGate.IsOpen())
            return;

        // At design time the constructor has already populated, so returning here keeps the tiles
        // from being added twice.
        if (Shell.UIEnvironment.DesignTime)
            return;

        Populate();
    }

    Task IMessageSubscriber<Platform.IdentityManagement.Authentication.UserAuthenticationMessage>.ReceiveMessageAsync(Platform.IdentityManagement.Authentication.UserAuthenticationMessage message) => Task.CompletedTask;

    private void Populate()
    {
        // Add order sets tile order in the wrap panel: settings, telemetry, users.
        Children.Add(Dependency.Resolve<SystemSettingsVM>());
        Children.Add(Dependency.Resolve<TelemetryVM>());
        Children.Add(Dependency.Resolve<SystemUsersVM>());
    }
}
