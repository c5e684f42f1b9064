/*
 * Pairs an endpoint provider id with its configuration view model. Both setters raise change
 * notification through Set, and the configuration can only be replaced from within this assembly.
 */
namespace Galrobex.Platform.UI.ModelUI.HttpModelEditor
{
    using Galrobex.Platform.Inferencing.CompletionModel;

    public class HttpModelTemplate : ObservableBaseEx
    {
        private EndpointProviderId endpointProviderId;
        private IEndpointConfiguration endpointConfiguration;

        public EndpointProviderId EndpointProviderId
        {
            get { return endpointProviderId; }
            set { Set(ref endpointProviderId, value); }
        }

        public IEndpointConfiguration EndpointConfiguration
        {
            get { return endpointConfiguration; }
            internal set { Set(ref endpointConfiguration, value); }
        }
    }
}
