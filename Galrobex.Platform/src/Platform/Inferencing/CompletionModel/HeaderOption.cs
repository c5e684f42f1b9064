/*
 * Defines HeaderOption, an option that names an HTTP header and a value template with one {0}
 * slot. It checks both at construction and can print itself as C# initializer source in the
 * catalogue's shape.
 */
namespace Galrobex.Platform.Inferencing.CompletionModel
{
	/* HeaderOption */
	public class HeaderOption : ProviderOption, ICodeGenerationProviderOption
	{
		public HeaderOption(
			string headerName,
			string formatArg0,
			Guid publicId,
			string optionName,
			ProviderOptionTypeId providerOptionTypeId
		) : base(publicId, optionName, providerOptionTypeId)
		{
			HeaderName = AssertArgT4.IsNotNullOrWhiteSpace(headerName, nameof(headerName));
			FormatArg0 = AssertArgT4.IsFormatArg0(formatArg0, nameof(formatArg0));
			// Every header option starts with a policy expression for limits 1 and 128, matching
			// the catalogue's credential headers. So OutputAsCode emits a GetPolicyFunc line for
			// it unless PolicyExpression is changed afterwards.
			PolicyExpression = T4PolicyFactory.CreateTextPolicyHeader(1, 128);
		}

		public string HeaderName { get; set; }
		public string FormatArg0 { get; set; }

		/// <summary>
		/// For Encrypted = true, Encrypted.ToString() gives "True", and ToLower turns it into the
		/// C# literal true; PublicId is printed inside Guid.Parse so the generated code rebuilds
		/// the same Guid.
		/// </summary>
		string ICodeGenerationProviderOption.OutputAsCode(EndpointProviderId providerId, string indent)
		{
			return $$"""
						{{indent}}new {{nameof(HeaderOption)}}(
						{{indent}}	"{{HeaderName}}",
						{{indent}}	"{{FormatArg0}}",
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
