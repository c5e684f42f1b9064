/*
 * Offers ready-made endpoint configurations for the HTTP model editor. The constructor adds one
 * OpenAI template to Templates, and each Create method builds a new endpoint view model on every
 * call.
 */
using System.Collections.ObjectModel;
using Galrobex.Platform.Inferencing.CompletionModel;
using Galrobex.Platform.ModelManagement.CollectionMessages.ProviderSpecific;

namespace Galrobex.Platform.UI.ModelUI.HttpModelEditor
{
    public class HttpModelTemplates : ObservableBaseEx
    {
        /// <summary>
        /// Getter-only, so bindings keep one collection instance for this object's lifetime and see
        /// additions through collection change events.
        /// </summary>
        public ObservableCollection<HttpModelTemplate> Templates { get; } = new();

        public HttpModelTemplates()
        {
            Populate();
        }

        private void Populate()
        {
            Templates.Add(new HttpModelTemplate
            {
                EndpointConfiguration = CreateOpenAIVM(),
                EndpointProviderId = EndpointProviderId.Oai
            });
        }

        public EndpointOpenAIVM CreateOpenAIVM()
        {
            // Each call wraps a fresh message in a fresh memento, so templates never share
            // configuration state.
            return new EndpointOpenAIVM(new EndpointOpenAIMemento(new EndpointOpenAIMessage
            {
                OpenAIOrganization = "funkymonkey",
                ThirdPartyModelName = "gpt3sd"
            }));
        }

        public EndpointAzureVM CreateAzureOpenAIVM()
        {
            return new EndpointAzureVM(new EndpointAzureMemento(new EndpointAzureOpenAIMessage
            {
                ThirdPartyModelName = "gpt3sd"
            }));
        }

        public NoEndpointVM CreateNoEndpointVM()
        {
            return new NoEndpointVM();
        }
    }
}
