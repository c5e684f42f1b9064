/*
 * Defines BodyOption, an option named by a JSON property (the catalogue uses "model"). It rejects
 * a null or blank name at construction and, through ICodeGenerationProviderOption, prints itself
 * as a C# initializer shaped like the catalogue entries.
 */
using System.Text.Json;

namespace Galrobex.Platform.Inferencing.CompletionModel
{
	/* BodyOption */
	public class BodyOption : ProviderOption, ICodeGenerationProviderOption
	{
		public BodyOption(
			string jsonName,
			Guid publicId,
			string optionName,
			ProviderOptionTypeId providerOptionTypeId
		) : base(publicId, optionName, providerOptionTypeId)
		{
			JsonName = AssertArgT4.IsNotNullOrWhiteSpace(jsonName, nameof(jsonName));
		}

		public string JsonName { get; set; }

		/// <summary>
		/// With $$, the holes are written as {{...}}, so the lone { and } lines are emitted
		/// literally. A blank PolicyExpression leaves an empty line in place of the GetPolicyFunc
		/// line, and Encrypted prints as true or false after ToLower.
		/// </summary>
		string ICodeGenerationProviderOption.OutputAsCode(EndpointProviderId providerId, string indent)
		{
			return $$"""
						{{indent}}new {{nameof(BodyOption)}}(
						{{indent}}	{{CSharpString.AsVerbatim(JsonName)}},
						{{indent}}	Guid.Parse("{{PublicId}}"),
						{{indent}}	"{{OptionName}}",
						{{indent}}	ProviderOptionTypeId.{{ProviderOptionTypeId}}
						{{indent}}	)
						{{indent}}{
						{{indent}}	OptionNameLocalized = SharedResources.ProviderOption_{{providerId}}_{{OptionName}}_Name,
						{{indent}}	Description = SharedResources.ProviderOption_{{providerId}}_{{OptionName}}_Description,
						{{indent}}	Presence = OptionPresence.{{Presence}},
						{{indent}}	Encrypted = {{Encrypted.ToString().ToLower()}},
						{{(string.IsNullOrWhiteSpace(PolicyExpression) ? string.Empty : indent + "\tGetPolicyFunc = " + PolicyExpression)}}
						{{indent}}}
						""";
		}
	}
}
