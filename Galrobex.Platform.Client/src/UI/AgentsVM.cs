/*
 * Holds the agents screen state: two collection proxies turn space-agent and organization-agent
 * messages into view models marked Saved, a toolbar exposes the add and delete commands, and
 * selecting an agent in either list opens its editor. Data arrives through Populate, which the
 * constructor calls at design time and OnViewShown calls otherwise, once the shown gate allows it.
 * Any property change on this object, or any change in the selected space agents, refreshes both
 * commands so their enabled state stays current.
 */
using System.Collections.Concurrent;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.Text.Json;
using Calcium.ComponentModel;
using Calcium.UIModel.Input;
using Material.Icons;
using Galrobex.Platform.AgentsModel;
using Galrobex.Platform.AgentsModel.RpcAgentService;
using Galrobex.Platform.EntityModel;
using Galrobex.Platform.EntityModel.DeliveryModel;
using Galrobex.Platform.Localizability;
using Galrobex.Platform.RpcServices;
using Galrobex.Shell.Commanding.ToolbarModel;
using Galrobex.Shell.DialogModel;
using Galrobex.Shell.Localizability;
using Galrobex.Threading;
using ReactiveUI;
using Galrobex.Shell;

namespace Galrobex.Platform.UI;

public partial class AgentsVM : VMBase
{
    private readonly Dictionary<Guid, Guid> editorIdLookup = [];
    private AsyncUICommand? addCommand;
    private readonly ObservableCollection<IUICommand> toolbarCommands;
    private SpaceAgentVM? selectedSpaceAgent;
    private OrganizationAgentVM? selectedOrganizationAgent;
    private readonly OneTimeGate shownGate = new();
    private readonly ConcurrentDictionary<Guid, SpaceAgentVM> agentLookup = [];

    [SetsRequiredMembers]
    public AgentsVM()
    {
        // Proxy items built from fetched messages are marked Saved, unlike the agent the add
        // command creates, which starts unsaved.
        OrganizationAgentsProxy = new CollectionProxy<OrganizationAgentVM,
            OrganizationAgentMessage, Guid>(message => new OrganizationAgentVM(message)
        {
            Saved = true
        });

        SpaceAgentsProxy = new CollectionProxy<SpaceAgentVM, SpaceAgentMessage, Guid>(message => new SpaceAgentVM(message)
        {
            Saved = true
        });

        Header = new RegionItemHeader(() => ClientResources.AgentsView_Title, () => MaterialIconKind.Robot);

        // Reading AddCommand and DeleteCommand here creates them lazily, so the toolbar holds the
        // same instances that RefreshCommands later refreshes.
        toolbarCommands = [AddCommand, DeleteCommand];
        Toolbar = new ToolbarVM(new ReadOnlyObservableCollection<IUICommand>(toolbarCommands));

        if (UIEnvironment.DesignTime) Populate();

        PropertyChanged += AgentsVM_PropertyChanged;
        // Only space-agent selection is watched, because DeleteCommand acts only on selected space
        // agents.
        SpaceAgentsProxy.SelectedItems.CollectionChanged += SelectedItems_CollectionChanged;
    }

    private void RefreshCommands()
    {
        AddCommand.Refresh();
        DeleteCommand.Refresh();
    }

    private void SelectedItems_CollectionChanged(object? sender, NotifyCollectionChangedEventArgs e)
    {
        RefreshCommands();
    }

    private void AgentsVM_PropertyChanged(object? sender, PropertyChangedEventArgs e)
    {
        RefreshCommands();
    }

    public ToolbarVM Toolbar { get; }

    public SpaceAgentVM? SelectedSpaceAgent
    {
        get => selectedSpaceAgent;
        set
        {
#pragma warning disable IDE0270 // Use coalesce expression
            // The editor opens only when Set reports Success and the new value is non-null;
            // clearing the selection opens nothing.
            if (Set(ref selectedSpaceAgent, value) == AssignmentResult.Success && selectedSpaceAgent != null)
                selectedSpaceAgent.EditCommand.Execute(null);
#pragma warning restore IDE0270 // Use coalesce expression
        }
    }

    public OrganizationAgentVM? SelectedOrganizationAgent
    {
        get => selectedOrganizationAgent;
        set
        {
#pragma warning disable IDE0270 // Use coalesce expression
            if (Set(ref selectedOrganizationAgent, value) == AssignmentResult.Success && selectedOrganizationAgent != null)
                selectedOrganizationAgent.EditCommand.Execute(null);
#pragma warning restore IDE0270 // Use coalesce expression
        }
    }

    internal void OnViewShown()
    {
        // Returns unless the gate reports open, and design time also returns because the
        // constructor has already loaded sample data.
        if (!shownGate.IsOpen()) return;

        if (UIEnvironment.DesignTime) return;

        Populate();
    }

    private SpaceAgentVM GetAgentVM(SpaceAgentMessage arg)
    {
        // GetOrAdd keys on PublicId, so a second message with the same id returns the first view
        // model rather than a new one.
        return agentLookup.GetOrAdd(arg.PublicId, id => new SpaceAgentVM(arg));
    }
}
