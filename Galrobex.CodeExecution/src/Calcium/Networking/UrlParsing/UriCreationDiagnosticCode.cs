/*
 * Codes naming why creating a URI from a string failed; empty or whitespace input is zero.
 */
namespace Calcium.Networking.UrlParsing
{
    public enum UriCreationDiagnosticCode
    {
        EmptyOrWhitespace = 0,
        MissingScheme,
        UnescapedWhitespace,
        BadPercentEncoding,
        UnescapedQuote,
        PossibleTruncation,
        DotNetParsingFailed
    }
}
