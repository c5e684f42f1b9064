/*
 * Backs the workspace's registered-events list by building a toolbar with an add command and a
 * delete command, loading the list on first show, and tracking the user's selection. Adding
 * publishes a request whose factory builds an editor around a blank, unsaved event. Deletion goes
 * through DeleteRegisteredEventsAsync, and loading goes through Populate. Selection changes and
 * Busy changes both refresh the delete command, so its enabled state follows them.
 */
using Calcium;
using Calcium.Collections;
using Calcium.Messaging;
using Calcium.UIModel.Input;
using Material.Icons;
using Galrobex.Platform.Eventing.CollectionMessages;
using Galrobex.Platform.Localizability;
using Galrobex.Shell;
using Galrobex.Shell.Commanding.ToolbarModel;
using Galrobex.Shell.DialogModel;
using Galrobex.Threading;
using System.Collections.ObjectModel;
using System.Diagnostics.CodeAnalysis;
using System.Reactive.Disposables;

namespace Galrobex.Platform.UI
{
    public partial class RegisteredEventsVM : VMBase
    {
        private readonly OneTimeGate shownGate = new OneTimeGate();
        /// <summary>
        /// Maps each add request's ViewModelId to the Id of the editor its factory built. An entry
        /// appears only once the receiver of the request invokes CreateViewModel.
        /// </summary>
        private readonly Dictionary<Guid, Guid> editorIdLookup = [];
        private readonly ObservableCollection<IUICommand> toolbarCommands;
        private readonly ObservableCollection<RegisteredEventVM> selectedItems = [];
        private AsyncUICommand? deleteCommand;
        private ReadOnlyAdaptiveCollection<RegisteredEventVM, RegisteredEventMessage>? adaptiveCollection;
        private ReadOnlyObservableCollection<RegisteredEventVM>? registeredEvents;

        private void AddRegisteredEvent(object? obj)
        {
            if (UIEnvironment.DesignTime)
                return;

            // Each click gets a fresh id, so every request has its own key in editorIdLookup.
            var id = Guid.NewGuid();
            var spaceIdentifier = Dependency.Resolve<ISpaceIdentifier>();
            var request = new ShowViewModelRequest
            {
                CreateViewModel = () =>
                {
                    // An empty PublicId, empty access keys and Saved set to false mark the event
                    // as not yet stored. The name comes from EntityNameGenerator with the prefix
                    // NewEvent.
                    RegisteredEventEditorVM vm = new(spaceIdentifier)
                    {
                        RegisteredEventVM = new RegisteredEventVM(new RegisteredEventMemento(new RegisteredEventMessage
                        {
                            PublicId = Guid.Empty,
                            EventName = Platform.EntityModel.EntityNameGenerator.GenerateUsingDateTime("NewEvent"),
                            AccessKey1 = Guid.Empty,
                            AccessKey2 = Guid.Empty
                        }),
                            () => "Event")
                        {
                            Saved = false
                        }
                    };
                    editorIdLookup[id] = vm.Id;
                    return vm;
                },
                ViewModelId = id,
                ViewModelKindId = RegisteredEventVM.ViewModelKindId
            };
            Messenger.PublishOnThreadPool(request);
        }

        [SetsRequiredMembers]
        public RegisteredEventsVM()
        {
            Header = new RegionItemHeader(() => ClientResources.Eventing_RegisteredEvents_Title, () => MaterialIconKind.Webhook);
            // Reading DeleteCommand here creates the lazily built command, so later Refresh calls
            // act on the same instance that sits in the toolbar.
            toolbarCommands = [
                new UICommand(AddRegisteredEvent) {
                    IconCharacterFunc = _ => MaterialIconKind.Add.ToString()
                },
                DeleteCommand
            ];
            Toolbar = new ToolbarVM(new ReadOnlyObservableCollection<IUICommand>(toolbarCommands));
            // At design time OnViewShown returns early, so sample data is loaded here instead.
            if (UIEnvironment.DesignTime)
                Populate();

            PropertyChanged += RegisteredEventsVM_PropertyChanged;
            selectedItems.CollectionChanged += SelectedItems_CollectionChanged;
        }

        private void SelectedItems_CollectionChanged(object? sender, System.Collections.Specialized.NotifyCollectionChangedEventArgs e)
        {
            DeleteCommand.Refresh();
        }

        private void RegisteredEventsVM_PropertyChanged(object? sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            // Busy feeds CanDeleteRegisteredEventsAsync, so a change to it must re-query the
            // command.
            if (e.PropertyName == nameof(Busy))
                DeleteCommand.Refresh();
        }

        internal void OnViewShown()
        {
            // The gate decides whether this show triggers loading. Each run of Populate builds a
            // new adaptive collection.
            if (!shownGate.IsOpen())
                return;

            if (UIEnvironment.DesignTime)
                return;

            Populate();
        }

        public ReadOnlyObservableCollection<RegisteredEventVM> RegisteredEvents { get => registeredEvents; private set => Set(ref registeredEvents, value); }
        public ToolbarVM Toolbar { get; }
        public ObservableCollection<RegisteredEventVM> SelectedItems => selectedItems;
        public AsyncUICommand DeleteCommand => deleteCommand ??= new AsyncUICommand(DeleteRegisteredEventsAsync, CanDeleteRegisteredEventsAsync)
        {
            IconCharacter = MaterialIconKind.Delete.ToString()
        };
    }
}
