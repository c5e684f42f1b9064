/*
 * Builds the main window's state: construction empties the shared regions, swaps in a fresh view
 * locator, creates the status bar log button, the menu and the chat button, and registers the
 * instance as IChildrenContainerMain. On the first OnViewShown call it starts two independent
 * tasks. One fills the regions with permitted views. The other derives the title and web link from
 * the organization and space messages held in the dependency container. The other partial parts
 * handle the messages that show, activate and close views in those regions.
 */
using LocalizedResources = Galrobex.Shell.Localizability.LocalizedResources;
namespace Galrobex.Platform.UI;

using Calcium;
using Calcium.Collections;
using Calcium.DialogModel;
using Calcium.Messaging;
using Calcium.UIModel.Input;
using Material.Icons;
using Galrobex.Platform.IdentityManagement.Authentication;
using Galrobex.Platform.Localizability;
using Galrobex.Platform.Security.ViewPresence;
using Galrobex.Platform.SettingsModel;
using Galrobex.Platform.Threading;
using Galrobex.Shell;
using Galrobex.Shell.ApplicationModel;
using Galrobex.Shell.ApplicationModel.RegionModel;
using Galrobex.Shell.Commanding;
using Galrobex.Shell.Commanding.MenuModel;
using Galrobex.Shell.Commanding.ToolbarModel;
using Galrobex.Shell.ComponentModel;
using Galrobex.Shell.ComponentModel.Composition;
using Galrobex.Shell.Commanding.StatusBarModel;
using Galrobex.Shell.LauncherModel;
using Galrobex.Shell.LauncherModel.Launchers;
using Galrobex.Shell.Localizability;
using Galrobex.Shell.UI;
using Galrobex.Shell.WindowModel;
using Galrobex.Threading;
using Galrobex.Shell.ViewLocatorModel;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Diagnostics.CodeAnalysis;
using System.Reflection;
using System.Threading.Tasks;

[Obfuscation(Exclude = true, Feature = "renaming", ApplyToMembers = true)]
public partial class MainContentVM
    : VMBase,
      IChildrenContainerMain,
      IMessageSubscriber<SetStatusBarMessage>,
      IMessageSubscriber<ViewActivationRequest>,
      IMessageSubscriber<CloseViewRequest>,
      IMessageSubscriber<ShowViewModelRequest>,
      IMessageSubscriber<IShowContentRequest>,
      IMessageSubscriber<SpaceSelectionChangingMessage>
{
    /// <summary>
    /// Deferred because MainCommands needs this instance; the first read of Commands, made by the
    /// tab button populator, creates it.
    /// </summary>
    private readonly Lazy<MainCommands> mainCommands;
    private readonly ChildrenContainer childrenContainer;

    private UICommand? viewLogCommand;

    private string? contentTitle;
    private Uri? webDirectoryUri;

    private readonly Menus menus;
    private readonly TabButtonsPopulator tabButtonsPopulator;

    [SetsRequiredMembers]
    public MainContentVM()
        : base(() => ClientResources.AppTitleWithCompanyName)
    {
        if (UIEnvironment.DesignTime)
        {
            this.contentTitle = "Design-Time-Space-Name";
            this.WebDirectoryUri = new Uri("http://www.example.com/" + this.contentTitle);
        }

        // Regions wraps the shared IRegionManager, so this empties whatever that manager already
        // holds before BuildRegionsAsync fills it.
        this.Regions.Clear();

        ClearViewLocator();

        this.mainCommands = new Lazy<MainCommands>(() => new MainCommands(this));

        this.StatusBar.ButtonsLeft.Add(new ButtonVM(this.ViewLogCommand));
        // Menus must exist before BuildMenus, which copies its MenuArray into the main menu.
        this.menus = new Menus(this);
        this.BuildMenus();
        // Populate returns before its presence check completes, so the new-conversation button can
        // appear in CenterRegionButtons some time after construction.
        this.tabButtonsPopulator = new TabButtonsPopulator(this);
        this.tabButtonsPopulator.Populate();
        // The children are supplied through a delegate over Regions.AllRegions;
        // IShowContentRequest handling searches them with FindType.
        this.childrenContainer = new ChildrenContainer(new Func<object>(() => this.Regions.AllRegions));
        // Registered last, after every member above is set up.
        Dependency.Register<IChildrenContainerMain>(this);
    }

    /// <summary>
    /// The old locator is taken first and disposed only after its replacement is registered, so the
    /// container always has a locator and view registrations made before this window start over.
    /// </summary>
    private void ClearViewLocator()
    {
        IViewLocator viewLocator = Dependency.Resolve<IViewLocator>();
        Dependency.Register<IViewLocator>(new ViewLocator());
        viewLocator.Dispose();
    }

    public MainCommands Commands
        => this.mainCommands.Value;

    public IEnumerable Children
        => this.childrenContainer.Children;

    public WindowRegions Regions { get; } = new(Dependency.Resolve<IRegionManager>());

    public StatusBarVM StatusBar { get; } = new(() => LocalizedResources.ShellResources.StatusBar_Ready);

    public UICommand ViewLogCommand
        => this.viewLogCommand
            ??= new UICommand(this.ViewLog)
            {
                TextFunc = _ => LocalizedResources.ShellResources.Global_ViewLog,
                IconCharacter = MaterialIconKind.TextLong.ToString(),
            };

    private void ViewLog(object arg)
    {
        this.ShowView(Dependency.Resolve<LogVM>(), this.Regions.CenterRegion.Id);
    }

    Task IMessageSubscriber<SetStatusBarMessage>.ReceiveMessageAsync(SetStatusBarMessage message)
    {
        this.StatusBar.SetStatus(message);
        return Task.CompletedTask;
    }

    /// <summary>
    /// RootVM shows a new MainContentVM for the next space, so this one stops receiving messages.
    /// </summary>
    Task IMessageSubscriber<SpaceSelectionChangingMessage>.ReceiveMessageAsync(SpaceSelectionChangingMessage message)
    {
        this.CleanUp();
        return Task.CompletedTask;
    }

    private readonly OneTimeGate viewShownGate = new();

    /// <summary>
    /// Only the first call passes the gate, and later shows do nothing. Both tasks are started
    /// through ISafeExecutor without awaiting either, so region building and title/link computation
    /// proceed independently.
    /// </summary>
    public void OnViewShown()
    {
        if (this.viewShownGate.IsOpen() is false)
        {
            return;
        }

        ISafeExecutor executor = Dependency.Resolve<ISafeExecutor>();

        executor.ExecuteSafelyAsync(this.BuildRegionsAsync);

        executor.ExecuteSafelyAsync(this.PopulateFromSpaceAsync);
    }

    public string? ContentTitle
    {
        get => this.contentTitle;
        private set => this.Set(ref this.contentTitle, value);
    }

    /// <summary>
    /// The title is the organization name, a slash and the space name, taken from whichever
    /// messages the container holds. It is then placed under web/ on the server URL. Example: OrgA
    /// and Space1 give OrgA/Space1 and the relative path web/OrgA/Space1. Relative Uri resolution
    /// keeps a server path that ends in a slash and replaces its last segment otherwise.
    /// </summary>
    private async Task PopulateFromSpaceAsync()
    {
        string orgAndSpaceName = string.Empty;

        if (UIEnvironment.DesignTime)
        {
            orgAndSpaceName = "Design-Time-Organization/Design-Time-Space";

            this.WebDirectoryUri = new Uri("http://www.example.com/" + orgAndSpaceName);

            return;
        }

        if (Dependency.TryResolve(out Platform.OrganizationModel.CollectionMessages.UserOrganizationMessage? orgMessage))
        {
            orgAndSpaceName = orgMessage.Organization.Name;
        }

        // With no organization message this yields a leading slash, such as /Space1, which
        // TrimStart removes when the path is built below.
        if (Dependency.TryResolve(out Platform.SpaceModel.SpaceMessage? spaceMessage))
        {
            orgAndSpaceName = orgAndSpaceName + "/" + spaceMessage.SpaceName;
        }

        this.ContentTitle = orgAndSpaceName;

        string? serverUrl = ClientSettings.Instance.CommonSettings.ServerUrl;

        // A blank server URL clears any previously set link.
        if (string.IsNullOrWhiteSpace(serverUrl))
        {
            this.WebDirectoryUri = null;
            return;
        }

        try
        {
            var serverUri = new Uri(serverUrl!, UriKind.Absolute);
            string relativePath = "web/" + orgAndSpaceName!.TrimStart('/');
            var combinedUri = new Uri(serverUri, relativePath);
            this.WebDirectoryUri = new Uri(combinedUri.ToString());
        }
        catch (Exception e)
        {
            // A malformed server URL is only logged, and WebDirectoryUri keeps its previous value.
            this.Log.Error(
                $"Unable to format WebDirectoryUrl for {nameof(serverUrl)}:'{serverUrl}'" +
                $" and org/space:'{orgAndSpaceName}'",
                e);
        }
    }

    public Uri? WebDirectoryUri
    {
        get => this.webDirectoryUri;
        private set => this.Set(ref this.webDirectoryUri, value);
    }

    private MenuVM mainMenu = new();

    public MenuVM MainMenu
    {
        get => this.mainMenu;
        set => this.Set(ref this.mainMenu, value);
    }

    /// <summary>
    /// Clearing first means rebuilding does not duplicate the top-level entries.
    /// </summary>
    private void BuildMenus()
    {
        this.mainMenu.Items.Clear();

        this.mainMenu.Items.AddRange(this.menus.MenuArray);
    }

    private ContentCommands contentCommands = new();
    private readonly Lazy<WindowCommands> windowCommands = new();

    public ObservableCollection<object> CenterRegionButtons { get; } = new();

    public ToolbarVM WindowToolbar
        => this.windowCommands.Value.AuthenticationToolbar;

    private void ShowDialog(VMBase vm)
        => this.DialogService.ShowDialogAsync(vm, vm.Title);
}
