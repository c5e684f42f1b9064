/*
 * Groups at least two provider options as alternatives under one name, and is required by default.
 * Its dependencies are the union of the URL ids reported by every member that has dependencies.
 * Its generated code nests each member's generated constructor inside a collection expression.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace Galrobex.Platform.Inferencing.CompletionModel;


public class OneOfOption : IOptionItem, ICodeGenerationProviderOption, IDependentOption
{
	public OneOfOption(string optionName, IList<ProviderOption> options)
	{
		OptionName = AssertArgT4.IsNotNullOrWhiteSpace(optionName, nameof(optionName));
		Options = AssertArgT4.IsNotNull(options, nameof(options));

		// Fewer than two options is rejected, because a single option would leave no choice.
		if (options.Count < 2)
			throw new ArgumentException($"Must contain at least two options", nameof(options));
	}

	public string OptionName { get; set; }
	public string OptionNameLocalized { get; set; }
	public IList<ProviderOption> Options { get; set; }
	public bool Required { get; set; } = true;

	public HashSet<Guid> GetDependencies()
	{
		return Options
			.OfType<IDependentOption>()
			.SelectMany(x => x.GetDependencies() ?? [])
			.ToHashSet();
	}

	string ICodeGenerationProviderOption.OutputAsCode(EndpointProviderId providerId, string indent)
	{
		var sb = new StringBuilder();

		List<ICodeGenerationProviderOption> buildable = Options.OfType<ICodeGenerationProviderOption>().ToList();
		bool first = true;
		foreach (ICodeGenerationProviderOption option in buildable)
		{
			// Members that cannot generate code are left out. The comma is written before every
			// member except the first, and because AppendLine ends each member, the comma starts
			// the next member's line.
			if (!first) sb.Append(", ");
			else first = false;

			sb.AppendLine
			(option.OutputAsCode(providerId, indent + "     "));
		}

		return
$@"{indent}new {nameof(OneOfOption)}(optionName: ""{OptionName}"", 
{indent}[
{sb.ToString()}
{indent}])
{indent}{{
{indent}	{nameof(OptionNameLocalized)} = SharedResources.ProviderOption_{providerId}_{OptionName}_Name,
{indent}	{nameof(Required)} = {Required.ToString().ToLower()}
{indent}}}";
	}
}
