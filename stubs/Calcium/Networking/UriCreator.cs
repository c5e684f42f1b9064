/*
 * Stand-in for the Calcium framework's UriCreator, which no registry serves; written from its
 * callers in Galrobex.CodeExecution. It is compiled into Galrobex.CodeExecution, beside the
 * UriCreationResult types that Galrobex.CodeExecution holds. TryCreate makes an absolute URI from
 * text; text without a scheme (a relative path) fails with a diagnostic, as does text that .NET
 * cannot parse.
 */
namespace Calcium.Networking.UrlParsing;

public sealed class UriCreator
{
	public bool TryCreate(string text, out UriCreationResult result)
	{
		var diagnostics = new List<UriCreationDiagnostic>();
		Uri? uri = null;
		int colon = text?.IndexOf(':') ?? -1;

		if (string.IsNullOrWhiteSpace(text))
			diagnostics.Add(new UriCreationDiagnostic(UriCreationDiagnosticCode.EmptyOrWhitespace, "The text is empty.", null));
		else if (colon < 1 || !Uri.CheckSchemeName(text[..colon]))
			diagnostics.Add(new UriCreationDiagnostic(UriCreationDiagnosticCode.MissingScheme, "The text has no scheme.", 0));
		else if (!Uri.TryCreate(text.Trim(), UriKind.Absolute, out uri))
			diagnostics.Add(new UriCreationDiagnostic(UriCreationDiagnosticCode.DotNetParsingFailed, "The text is not a valid URI.", null));

		result = new UriCreationResult(uri!, diagnostics);
		return uri != null;
	}
}
