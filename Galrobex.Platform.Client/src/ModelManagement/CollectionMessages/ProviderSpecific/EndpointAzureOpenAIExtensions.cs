/*
 * Builds a new EndpointAzureOpenAIMessage from any IEndpointAzureOpenAI, such as an
 * EndpointAzureMemento, copying its one field.
 */
namespace Galrobex.Platform.ModelManagement.CollectionMessages.ProviderSpecific;

using Galrobex.ComponentModel;
using Galrobex.Platform.EntityModel.Entities;
using Galrobex.Platform.Security.PermissionsModel;

internal static class EndpointAzureOpenAIExtensions
{
    /// <summary>
    /// Expects a non-null configuration; internal, so only this assembly can call it.
    /// </summary>
    internal static EndpointAzureOpenAIMessage ToMessage(this IEndpointAzureOpenAI configuration) => new()
    {
        ThirdPartyModelName = configuration.ThirdPartyModelName,
    };

}
