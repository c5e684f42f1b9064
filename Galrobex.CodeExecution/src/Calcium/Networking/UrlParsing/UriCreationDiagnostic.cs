/*
 * Carries one immutable diagnostic from creating a Uri: a code, a message, and an index that may
 * be null.
 */
namespace Calcium.Networking.UrlParsing;

public sealed class UriCreationDiagnostic
{
	public UriCreationDiagnosticCode Code { get; }

	public string Message { get; }

	public int? Index { get; }

	public UriCreationDiagnostic(UriCreationDiagnosticCode code, string message, int? index)
	{
		this.Code = code;
		this.Message = message;
		this.Index = index;
	}
}
