/*
 * Describes a string-valued option that supplies a path tied to a URL option, identified by that
 * option's public id. GetDependencies reports that id. OutputAsCode writes C# source that rebuilds
 * the same option, taking its localized name and description from SharedResources entries keyed by
 * provider and option name.
 */
using System;

namespace Galrobex.Platform.Inferencing.CompletionModel;


public class PathOption : ProviderOption, ICodeGenerationProviderOption, IDependentOption
{
	public PathOption(Guid urlOptionPublicId, Guid publicId, string optionName)
		: base(publicId, optionName, ProviderOptionTypeId.StringValue)
	{
		// The URL option id must not be Guid.Empty, because it is the only dependency this option
		// reports.
		UrlOptionPublicId = AssertArgT4.IsNotEmpty(urlOptionPublicId, nameof(urlOptionPublicId));
	}

	public Guid UrlOptionPublicId { get; set; }

	public HashSet<Guid> GetDependencies() => [ UrlOptionPublicId ];

	string ICodeGenerationProviderOption.OutputAsCode(EndpointProviderId providerId, string indent)
		=>
$@"{indent}new {nameof(PathOption)}(
{indent}	urlOptionPublicId: Guid.Parse(""{UrlOptionPublicId}""),
{indent}	publicId: Guid.Parse(""{PublicId}""),
{indent}	optionName: ""{OptionName}"")
{indent}{{
{indent}	{nameof(OptionNameLocalized)} = SharedResources.{nameof(ProviderOption)}_{providerId}_{OptionName}_Name,
{indent}	{nameof(Description)} = SharedResources.{nameof(ProviderOption)}_{providerId}_{OptionName}_Description,
{indent}	{nameof(Presence)} = {nameof(OptionPresence)}.{Presence},
{indent}	{nameof(Encrypted)} = {Encrypted.ToString().ToLower()},
{(string.IsNullOrWhiteSpace(PolicyExpression) ? string.Empty : indent + "\t" + nameof(GetPolicyFunc) + " = " + PolicyExpression)}
{indent}}}";
}
