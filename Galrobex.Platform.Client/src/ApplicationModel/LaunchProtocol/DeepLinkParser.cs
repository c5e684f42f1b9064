/*
 * Turns a launch argument into a DeepLink, returning false for blank input or text that is not an
 * absolute URI.
 */
using System.Diagnostics.CodeAnalysis;

namespace Galrobex.Platform.ApplicationModel.LaunchProtocol;

internal class DeepLinkParser
{
    public static bool TryParse(string arg, [NotNullWhen(true)] out DeepLink? deepLink)
    {
        // Default
        deepLink = null;

        if (string.IsNullOrWhiteSpace(arg))
            return false;

        if (!Uri.TryCreate(arg, UriKind.Absolute, out var uri))
            return false;

        var scheme = uri.Scheme;
        var host = uri.Host;
        var path = uri.AbsolutePath.Trim('/');
        var queryDict = QueryStringParser.Parse(uri.Query);

        deepLink = new DeepLink(scheme, host, path, queryDict);

        return true;
    }
}
