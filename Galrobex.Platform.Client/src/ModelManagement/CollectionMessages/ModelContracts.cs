/*
 * What the model messages share: a deployed model named by its language model id, and the
 * provider-specific settings of an HTTP endpoint.
 */
namespace Galrobex.Platform.ModelManagement.CollectionMessages
{
    public interface IDeployedModelMessage
    {
        Guid LanguageModelPublicId { get; }

        string ModelName { get; }
    }
}

namespace Galrobex.Platform.ModelManagement.CollectionMessages.ProviderSpecific
{
    public interface IEndpointConfigurationMessage
    {
    }

    public interface IEndpointOpenAI
    {
        string OpenAIOrganization { get; set; }

        string OpenAIProject { get; set; }

        string ThirdPartyModelName { get; set; }
    }

    public interface IEndpointAzureOpenAI
    {
        string ThirdPartyModelName { get; set; }
    }
}
