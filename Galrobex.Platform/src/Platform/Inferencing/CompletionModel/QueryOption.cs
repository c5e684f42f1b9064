/*
 * Describes an option whose value becomes a query-string entry on a URL option, stored with its
 * key, a format string for the value and its value type. The constructor checks the key, the
 * format and the URL option id. GetDependencies names the URL option. OutputAsCode writes C#
 * source that recreates the option with the same arguments, presence, encryption flag and optional
 * policy expression.
 */
using System;

namespace Galrobex.Platform.Inferencing.CompletionModel;


public class QueryOption : ProviderOption, ICodeGenerationProviderOption, IDependentOption
{
	public QueryOption(string queryKey, string valueFormatArg0, Guid urlOptionPublicId, Guid publicId, string optionName, ProviderOptionTypeId providerOptionTypeId)
		: base(publicId, optionName, providerOptionTypeId)
	{
		QueryKey = AssertArgT4.IsNotNullOrWhiteSpace(queryKey, nameof(queryKey));
		// The value format must be non-blank and use only placeholder 0, as in "{0}" or "v{0}", so
		// a single value can be formatted into it.
		ValueFormatArg0 = AssertArgT4.IsFormatArg0(valueFormatArg0, nameof(valueFormatArg0));
		UrlOptionPublicId = AssertArgT4.IsNotEmpty(urlOptionPublicId, nameof(urlOptionPublicId));
	}

	public string QueryKey { get; set; }
	public string ValueFormatArg0 { get; set; }

	public Guid UrlOptionPublicId { get; set; }

	public HashSet<Guid> GetDependencies() => [ UrlOptionPublicId ];

	string ICodeGenerationProviderOption.OutputAsCode(EndpointProviderId providerId, string indent)
		=>
$@"{indent}new {nameof(QueryOption)}(
{indent}	queryKey:""{QueryKey}"",
{indent}	valueFormatArg0:""{ValueFormatArg0}"",
{indent}	urlOptionPublicId: Guid.Parse(""{UrlOptionPublicId}""),
{indent}	{nameof(Guid)}.Parse(""{PublicId}""),
{indent}	""{OptionName}"",
{indent}	{nameof(ProviderOptionTypeId)}.{ProviderOptionTypeId})
{indent}{{
{indent}	{nameof(OptionNameLocalized)} = SharedResources.{nameof(ProviderOption)}_{providerId}_{OptionName}_Name,
{indent}	{nameof(Description)} = SharedResources.{nameof(ProviderOption)}_{providerId}_{OptionName}_Description,
{indent}	{nameof(Presence)} = {nameof(OptionPresence)}.{Presence},
{indent}	{nameof(Encrypted)} = {Encrypted.ToString().ToLower()},
{(string.IsNullOrWhiteSpace(PolicyExpression) ? string.Empty : indent + "\t" + nameof(GetPolicyFunc) + " = " + PolicyExpression)}
{indent}}}";
}
