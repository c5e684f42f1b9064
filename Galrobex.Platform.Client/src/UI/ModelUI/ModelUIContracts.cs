/*
 * The view models of the model editors: a deployed model, and the endpoint settings that one
 * provider needs.
 */
namespace Galrobex.Platform.UI
{
    public interface IDeployedModelVM
    {
        /// <summary>The id of the deployed model's language model.</summary>
        Guid Id { get; }

        Guid LanguageModelPublicId { get; }

        string? ModelName { get; }
    }
}

namespace Galrobex.Platform.UI.ModelUI
{
    public interface IEndpointConfiguration
    {
    }
}
