/*
 * Holds a parsed Uri together with its diagnostics, and stores an empty list when null diagnostics
 * are passed in.
 */
namespace Calcium.Networking.UrlParsing;

public sealed class UriCreationResult
{
	public Uri ParsedUri { get; }

	public IReadOnlyList<UriCreationDiagnostic> Diagnostics { get; }

	public UriCreationResult(Uri parsedUri, IReadOnlyList<UriCreationDiagnostic> diagnostics)
	{
		this.ParsedUri = parsedUri;
		this.Diagnostics = diagnostics ?? Array.Empty<UriCreationDiagnostic>();
	}
}
