/*
 * Immutable parsed launch link holding the scheme, host, slash-trimmed path and query values.
 */
namespace Galrobex.Platform.ApplicationModel.LaunchProtocol;

internal record DeepLink(string Scheme, string Host, string Path, IReadOnlyDictionary<string, string> Query);
