/*
 * Registers and removes the handler that starts this app for links using a URL scheme. The
 * desktop client registers the platform's implementation.
 */
namespace Galrobex.Platform.Client.Desktop.ApplicationModel.LaunchProtocol;

public interface IProtocolRegistrar
{
	void RegisterProtocol(string scheme, string exePath, string? displayName = null, string? iconPath = null);

	void UnregisterProtocol(string scheme);
}
