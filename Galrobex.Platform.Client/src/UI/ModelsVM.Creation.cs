/*
 * Adds the command that opens an editor for a new HTTP chat model definition. The command makes a
 * fresh Guid and publishes a ShowViewModelRequest on the thread pool through Messenger. The
 * request carries a factory that builds a memento, an unsaved HttpModelVM and an HttpModelEditorVM
 * for the HTTP provider's chat API format. The factory also records the model ID to editor ID pair
 * in editorIdLookup. The ChatExceptionEvent handler in ModelsVM calls the same method when a chat
 * fails because no model is defined.
 */
using Material.Icons;
using Galrobex.Platform.EntityModel;
using Galrobex.Platform.Inferencing.CompletionModel;
using Galrobex.Platform.Localizability;
using Galrobex.Platform.ModelManagement.CollectionMessages;
using Galrobex.Shell;
using Galrobex.Shell.Localizability.LocalizedResources;
using ReactiveUI;
using Calcium.UIModel.Input;

namespace Galrobex.Platform.UI;

public partial class ModelsVM
{
    private UICommand addCommand;
    /// <summary>
    /// Created on first access, so the toolbar and any binding share one command instance.
    /// </summary>
    public UICommand AddCommand => addCommand ??= new UICommand(AddModelDefinition)
    {
        IconCharacterFunc = _ => nameof(MaterialIconKind.PlaylistPlus)
    };

    /// <summary>
    /// The argument is never read; the ChatExceptionEvent handler passes default.
    /// </summary>
    private void AddModelDefinition(object obj)
    {
        // Don't do anything in design view.
        if (UIEnvironment.DesignTime)
        {
            return;
        }

        // Create an ID for the new model.
        var modelId = Guid.NewGuid();

        // The Guid serves as both ViewModelId and the new model's LanguageModelPublicId, so the
        // request and the model it creates share one identity.
        var showModelMessage = new ShowViewModelRequest
        {
            CreateViewModel = () =>
            {
                // Get the HTTP metadata.
                var httpMetadata = CompletionProviders.ProviderDictionary[EndpointProviderId.Oai];
                var apiMetadata = httpMetadata.ApiDescriptors[ApiFormatId.OaiC];

                // Creating a new model.
                var newModelMessage = new HttpModelMessage
                {
                    ModelName =
                        ClientResources.ModelManagement_NewModelDefaultName.GenerateUsingDateTime(),
                    LanguageModelPublicId = modelId,
                    ApiFormatId = ApiFormatId.OaiC,
                    EndpointProviderId = EndpointProviderId.Oai,
                    ModelSettings = []
                };

                // Create a model memento (backing model).
                var placeholder = new HttpModelMemento(newModelMessage);

                // Create the VM.
                var vm = new HttpModelVM(placeholder)
                {
                    Saved = false
                };

                // Create the result editor VM.
                var editorVm = new HttpModelEditorVM
                {
                    HttpModelVM = vm
                };

                // Track the editor to view ID.
                editorIdLookup[modelId] = editorVm.Id;

                // editorIdLookup is filled only when the request's receiver actually invokes
                // CreateViewModel, not when the request is published.
                return editorVm;
            },
            ViewModelId = modelId,
            ViewModelKindId = HttpModelVM.ViewModelKindId
        };

        // Publishing on the thread pool returns at once, so the command does not wait for the
        // editor to appear.
        Messenger.PublishOnThreadPool(showModelMessage);
    }
}
