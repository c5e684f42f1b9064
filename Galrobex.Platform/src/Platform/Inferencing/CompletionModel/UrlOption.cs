/*
 * Defines UrlOption, an option holding an endpoint address or an address template with
 * placeholders such as {Model}, always typed StringValue. It can print itself back as C#
 * initializer source.
 */
namespace Galrobex.Platform.Inferencing.CompletionModel
{
	/* UrlOption */
	public class UrlOption : ProviderOption, ICodeGenerationProviderOption
	{
		public UrlOption(
			string format,
			Guid publicId,
			string optionName
		) : base(publicId, optionName, ProviderOptionTypeId.StringValue)
		{
			Format = AssertArgT4.IsNotNullOrWhiteSpace(format, nameof(format));
		}

		public string Format { get; set; }

		/// <summary>
		/// Unlike the header and body options, the constructor call printed here has no type
		/// argument, since the constructor fixes the type to StringValue when it calls the base
		/// class.
		/// </summary>
		string ICodeGenerationProviderOption.OutputAsCode(EndpointProviderId providerId, string indent)
		{
			return $$"""
						{{indent}}new {{nameof(UrlOption)}}(
						{{indent}}	{{CSharpString.AsVerbatim(Format)}},
						{{indent}}	Guid.Parse("{{PublicId}}"),
						{{indent}}	"{{OptionName}}")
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
