/*
 * View model for the agent tools screen. It keeps a collection proxy that turns plugin messages
 * into plugin view models, and it exposes a header, a toolbar and a command that opens the first
 * entry of the "Toolsets" collection in that toolset's editor. In the designer, data is loaded in
 * the constructor. Otherwise it is loaded when the view calls OnViewShown and shownGate lets it
 * through. The population code sets CustomToolsLinkVisible, and the view binds to it.
 */
using Calcium;
using Calcium.UIModel.Input;
using Galrobex.Platform.PluginManagement.CollectionMessages;
using Galrobex.Platform.Security.ViewPresence;
using Galrobex.Platform.Tooling.CollectionMessages;
using Galrobex.Shell;
using Galrobex.Shell.ComponentModel;
using Galrobex.Shell.Commanding.ToolbarModel;
using System.Collections.ObjectModel;
using System.ComponentModel;
using Galrobex.Platform.EntityModel.DeliveryModel;
using System.Collections.Specialized;
using System.Windows.Input;
using static Galrobex.Platform.UI.CollectionProxy<Galrobex.Platform.UI.PluginVM, Galrobex.Platform.PluginManagement.CollectionMessages.PluginMessage, System.Guid>;
using Material.Icons;
using Galrobex.Platform.Localizability;
using Galrobex.Threading;

namespace Galrobex.Platform.UI;

public partial class AgentToolsVM : VMBase
{
    private readonly OneTimeGate shownGate;
    private readonly ObservableCollection<IUICommand> toolbarCommands;

    public AgentToolsVM()
    {
        this.shownGate = new OneTimeGate();
        // The proxy calls this factory for each PluginMessage it receives, keyed by Guid. Each
        // result wraps a memento of that message and is flagged Saved.
        this.PluginsProxy = new CollectionProxy<PluginVM, PluginMessage, Guid>((PluginMessage model) =>
        {
            PluginVM vm = new PluginVM(new PluginMemento(model));
            vm.Saved = true;
            return vm;
        });
        // Title and icon are passed as lambdas, so the header reads the localized title each time
        // it asks for it rather than once here.
        Header = new RegionItemHeader(() => ClientResources.AgentTools_Title, () => MaterialIconKind.Toolbox);
        this.toolbarCommands = new ObservableCollection<IUICommand>();
        // The toolbar gets only a read-only wrapper, so commands added to toolbarCommands appear
        // there but the toolbar cannot change the list.
        this.Toolbar = new ToolbarVM(new ReadOnlyObservableCollection<IUICommand>(this.toolbarCommands));
        // OnViewShown returns early at design time, so this call is the designer's only path to
        // sample data.
        if (UIEnvironment.DesignTime)
            Populate();
        this.PropertyChanged += this.ModelsVM_PropertyChanged;
        this.PluginsProxy.SelectedItems.CollectionChanged += this.SelectedItems_CollectionChanged;
    }

    private void SelectedItems_CollectionChanged(object? sender, NotifyCollectionChangedEventArgs e)
    {

    }

    private void ModelsVM_PropertyChanged(object? sender, PropertyChangedEventArgs e)
    {
        switch (e.PropertyName)
        {
            case nameof(this.Busy):
                break;
        }
    }

    internal void OnViewShown()
    {
        // The gate decides whether this showing loads data; Populate runs only when IsOpen returns
        // true.
        if (!this.shownGate.IsOpen())
            return;
        if (UIEnvironment.DesignTime)
            return;
        Populate();
    }

    public ToolbarVM Toolbar { get; }

    private ActionCommand? openCustomToolsCommand;
    public CollectionProxy<PluginVM, PluginMessage, Guid> PluginsProxy { get; }
    private bool customToolsLinkVisible;

    public ICommand OpenCustomToolsCommand
    {
        // Created on first read and then cached, so every binding gets the same command instance.
        get => this.openCustomToolsCommand ??= new ActionCommand(this.OpenCustomTools);
    }


    private void OpenCustomTools(object? arg)
    {
        // The first entry of the "Toolsets" collection is used as the default toolset.
        // FirstOrDefault yields null when the collection is empty.
        var toolSetMessage = Dependency.Resolve<ICollectionService>()
            .GetReadOnlyCollection<Guid, ToolsetMessage>("Toolsets")
            .FirstOrDefault();

        if (toolSetMessage == null)
        {
            this.Log.Warn("Unable to get default Toolset.");
            return;
        }

        var memento = new ToolsetMemento(toolSetMessage);
        // The view model is built around a memento and marked Saved, and its EditCommand opens the
        // editor; the command argument is ignored.
        var toolSetVM = new ToolsetVM(memento) { Saved = true };
        toolSetVM.EditCommand.Execute(null);
    }
    /// <summary>
    /// Determines if the link to the custom tools manager is visible.
    /// </summary>
    public bool CustomToolsLinkVisible
    {
        get => this.customToolsLinkVisible;
        // Set stores the value and raises the change notification for bindings. Within the shown
        // code, only UpdateLinkVisibility assigns it.
        private set => Set(ref this.customToolsLinkVisible, value, nameof(CustomToolsLinkVisible));
    }
}
