/*
 * Constants let every caller build identical isolated-storage folder paths.
 */
namespace Galrobex.Platform.IsolatedStorageModel;

public static class DirectoryNames
{
	public const string Home = "home";
	public const string Web = "web";
}
