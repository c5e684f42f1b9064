/*
 * Snapshot of the three OpenAI endpoint values, copied in by the constructor and written back by
 * SetState; as an IEndpointOpenAI it can stand in where that interface is read.
 */
namespace Galrobex.Platform.ModelManagement.CollectionMessages.ProviderSpecific;

using Galrobex.Shell.SourceGeneration;
using System;

public class EndpointOpenAIMemento : IEndpointOpenAI, IMemento<EndpointOpenAIMessage>
{
    public EndpointOpenAIMemento(EndpointOpenAIMessage model)
    {
        ArgumentNullException.ThrowIfNull(model);

        OpenAIOrganization = model.OpenAIOrganization;
        OpenAIProject = model.OpenAIProject;
        ThirdPartyModelName = model.ThirdPartyModelName;
    }

    public string OpenAIOrganization { get; set; }

    public string OpenAIProject { get; set; }

    public string ThirdPartyModelName { get; set; }

    /// <summary>
    /// Copies nulls as they are, so an unset organization or project stays unset.
    /// </summary>
    public virtual void SetState(EndpointOpenAIMessage model)
    {
        model.OpenAIOrganization = OpenAIOrganization;
        model.OpenAIProject = OpenAIProject;
        model.ThirdPartyModelName = ThirdPartyModelName;
    }
}
