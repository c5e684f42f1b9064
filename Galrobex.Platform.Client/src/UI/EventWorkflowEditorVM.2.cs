/*
 * Workflow editor state: the EventWorkflowVM being edited and a proxy that supplies the
 * SpaceToolVM list shown as OfflineTools.
 */
using System;
using System.Collections.ObjectModel;
using Calcium.UIModel;
using Calcium.UIModel.Input;
using Galrobex.Shell.Commanding;
using Galrobex.Shell.UI;
using Galrobex.Platform.Tooling.CollectionMessages;


namespace Galrobex.Platform.UI;

public partial class EventWorkflowEditorVM
{
    CollectionProxy<SpaceToolVM, ToolMessage, Guid>? _spaceToolsProxy;
    EventWorkflowVM? _eventWorkflowVM;

    public EventWorkflowVM? EventWorkflowVM
    {
        get => _eventWorkflowVM;
        set
        {
            // This is a reference comparison, so only a different EventWorkflowVM instance raises
            // the change.
            if (!ReferenceEquals(_eventWorkflowVM, value))
            {
                _eventWorkflowVM = value;
                RaisePropertyChanged(nameof(EventWorkflowVM));
            }
        }
    }

    public CollectionProxy<SpaceToolVM, ToolMessage, Guid>? SpaceToolsProxy => _spaceToolsProxy;

    public ReadOnlyObservableCollection<SpaceToolVM>? OfflineTools
    {
        // Null while no proxy is set. Otherwise it returns the proxy's own read-only Items, so
        // list changes arrive through that collection, not through OfflineTools.
        get => _spaceToolsProxy?.Items;
    }
}
