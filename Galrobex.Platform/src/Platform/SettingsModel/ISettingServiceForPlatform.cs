/*
 * Settings keyed by Guid: reads a setting with a default and removes a stored one.
 */
namespace Galrobex.Platform.Services;

public interface ISettingServiceForPlatform
{
	T GetSetting<T>(Guid key, T defaultValue);

	void RemoveSetting(Guid key);
}
