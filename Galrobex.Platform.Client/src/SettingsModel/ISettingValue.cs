/*
 * Read-only view of a setting: its type id and its boxed value, which may be null.
 */
namespace Galrobex.Platform.SettingsModel;

public interface ISettingValue
{
	SettingTypeId SettingTypeId { get; }
	object? Value { get; }
}
