/*
 * Opens an editor for a brand-new operation by publishing a show-view-model request. The request's
 * factory builds a default OperationMessage, wraps it in an unsaved OperationVM and hosts that in
 * an OperationEditorVM. The factory runs only when a receiver of the request invokes
 * CreateViewModel, so the editor and its editorIdLookup entry exist only from then on.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Avalonia.Threading;
using Calcium;
using Calcium.Messaging;
using Calcium.UIModel.Input;
using Galrobex.Platform.OperationsModel.CollectionMessages;
using Galrobex.Platform.PluginManagement.CollectionMessages;
using Galrobex.Shell.DialogModel.ToastModel;
using Galrobex.Shell.UI;
using Galrobex.Shell;

namespace Galrobex.Platform.UI;

public partial class OperationsVM
{
    /// <summary>
    /// Maps the id given to each show request onto the Id of the editor its factory produced; an
    /// entry is written only when the factory runs.
    /// </summary>
    private readonly Dictionary<Guid, Guid> editorIdLookup = new();

    public AsyncUICommand AddCommand => addCommand ??= new AsyncUICommand(AddOperation)
    {
        IconCharacter = Material.Icons.MaterialIconKind.Add.ToString()
    };

    private async Task AddOperation(object obj)
    {
        if (UIEnvironment.DesignTime)
        {
            return;
        }

        // A fresh id per click, so each Add gets its own request id and lookup key.
        var id = Guid.NewGuid();

        var request = new ShowViewModelRequest()
        {
            CreateViewModel = () =>
            {
                var model = new OperationMessage()
                {
                    OperationPublicId = Guid.Empty,
                    ExternalId = Guid.Empty,
                    AccessKey1 = Guid.Empty,
                    AccessKey2 = Guid.Empty,
                    Instructions = string.Empty,
                    OperationName = EntityModel.EntityNameGenerator.GenerateUsingDateTime("NewOperation"),
                    AgentPublicId = System.Guid.Empty,
                    OperationEnvironment = new OperationEnvironmentMessage()
                    {
                        Plugins = new List<EnvironmentPluginMessage>(),
                        PublicId = System.Guid.Empty,
                    },
                };

                // Saved is false here, unlike the true set on operations loaded through
                // OperationsProxy.
                var vm = new OperationEditorVM(Dependency.Resolve<ISpaceIdentifier>())
                {
                    OperationVM = new OperationVM(new OperationMemento(model),
                            () => "NewModel")
                    {
                        Saved = false,
                    },
                };

                editorIdLookup[id] = vm.Id;

                return vm;
            },
            ViewModelId = id,
            ViewModelKindId = RegisteredEventVM.ViewModelKindId,
        };

        base.Messenger.PublishOnThreadPool(request);
    }
}
