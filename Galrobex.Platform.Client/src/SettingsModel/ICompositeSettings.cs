/*
 * Lets a group of settings be saved together through one asynchronous call.
 */
namespace Galrobex.Platform.SettingsModel;

interface ICompositeSettings
{
	Task SaveSettingsAsync();
}
