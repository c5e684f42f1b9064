/*
 * Constant header names for the external id and API key in tool registration.
 */
namespace Galrobex.Platform.Tooling.RpcToolsRegistrationService;

public static class ToolsRegistrationHeaders
{
	public const string ExternalId = "external-id";
	public const string ApiKey = "ApiKey";
}
