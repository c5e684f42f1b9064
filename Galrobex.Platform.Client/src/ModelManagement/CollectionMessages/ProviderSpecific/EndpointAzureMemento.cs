/*
 * Snapshot of the Azure endpoint's one value, ThirdPartyModelName; it implements
 * IEndpointAzureOpenAI and so can feed the ToMessage extension.
 */
namespace Galrobex.Platform.ModelManagement.CollectionMessages.ProviderSpecific;

using Galrobex.Shell.SourceGeneration;
using System;

public class EndpointAzureMemento : IEndpointAzureOpenAI, IMemento<EndpointAzureOpenAIMessage>
{
    public EndpointAzureMemento(EndpointAzureOpenAIMessage model)
    {
        ArgumentNullException.ThrowIfNull(model);

        ThirdPartyModelName = model.ThirdPartyModelName;
    }

    public string ThirdPartyModelName { get; set; }

    public virtual void SetState(EndpointAzureOpenAIMessage model)
    {
        model.ThirdPartyModelName = ThirdPartyModelName;
    }
}
