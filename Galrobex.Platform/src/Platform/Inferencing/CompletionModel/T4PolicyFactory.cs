/*
 * Builds C# lambda source text, not policies. Each method returns an expression that casts its
 * argument to IResourceResolver and calls the ProviderPolicyFactory method of the same name with
 * the given length bounds. These strings fit PolicyExpression, which OutputAsCode writes after
 * "GetPolicyFunc =".
 */
namespace Galrobex.Platform.Inferencing.CompletionModel;


internal class T4PolicyFactory
{
	internal static string CreateTextPolicyAlphaDashes(int lengthMin, int lengthMax = 128)
		=> $"r => {nameof(ProviderPolicyFactory)}.{nameof(ProviderPolicyFactory.CreateTextPolicyAlphaDashes)}((IResourceResolver)r, {lengthMin},{lengthMax})";

	internal static string CreateTextPolicyAlphaDashesDots(int lengthMin, int lengthMax = 128)
		=> $"r => {nameof(ProviderPolicyFactory)}.CreateTextPolicyAlphaDashesDots((IResourceResolver)r, {lengthMin},{lengthMax})";

	internal static string CreateTextPolicyAlphaNumericDotsDashesUnderscores(int lengthMin, int lengthMax = 128)
		=> $"r => {nameof(ProviderPolicyFactory)}.{nameof(ProviderPolicyFactory.CreateTextPolicyAlphaNumericDotsDashesUnderscores)}((IResourceResolver)r, {lengthMin},{lengthMax})";

	internal static string CreateTextPolicyAnyCharacters(int lengthMin, int lengthMax = 128)
		=> $"r => {nameof(ProviderPolicyFactory)}.{nameof(ProviderPolicyFactory.CreateTextPolicyAnyCharacters)}((IResourceResolver)r, {lengthMin},{lengthMax})";

	internal static string CreateTextPolicyAzureOpenAIDeploymentName()
		=> $"r => {nameof(ProviderPolicyFactory)}.{nameof(ProviderPolicyFactory.CreateTextPolicyAzureOpenAIDeploymentName)}((IResourceResolver)r)";

	internal static string CreateTextPolicyAzureOpenAIResourceName()
		=> $"r => {nameof(ProviderPolicyFactory)}.{nameof(ProviderPolicyFactory.CreateTextPolicyAzureOpenAIResourceName)}((IResourceResolver)r)";

	internal static string CreateTextPolicyUrl(int lengthMin, int lengthMax = 128)
		=> $"r => {nameof(ProviderPolicyFactory)}.{nameof(ProviderPolicyFactory.CreateTextPolicyUrl)}((IResourceResolver)r, {lengthMin},{lengthMax})";

	internal static string CreateTextPolicyHeader(int lengthMin, int lengthMax)
		=> $"r => {nameof(ProviderPolicyFactory)}.{nameof(ProviderPolicyFactory.CreateTextPolicyHeader)}((IResourceResolver)r, {lengthMin},{lengthMax})";

	internal static string CreateTextPolicyOpenAICompatibleModelId(int lengthMin, int lengthMax)
		=> $"r => {nameof(ProviderPolicyFactory)}.{nameof(ProviderPolicyFactory.CreateTextPolicyOpenAICompatibleModelId)}((IResourceResolver)r, {lengthMin},{lengthMax})";
}
