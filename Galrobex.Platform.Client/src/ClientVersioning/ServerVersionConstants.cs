/*
 * Relative route roots for the server-version API, which callers resolve against the configured
 * server URL.
 */
namespace Galrobex.Platform.ClientVersioning;

internal class ServerVersionConstants
{
    private const string serverVersionResource = "server-version";
    internal const string ServerVersionApi = $"api/v1/{serverVersionResource}";

    internal const string GetSemanticVersionAction = "semantic";
}
