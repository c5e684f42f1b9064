/*
 * Internal contract for options that render themselves as code text, given a provider id and an
 * indent string.
 */
namespace Galrobex.Platform.Inferencing.CompletionModel;

internal interface ICodeGenerationProviderOption
{
    string OutputAsCode(EndpointProviderId providerId, string indent);
}
