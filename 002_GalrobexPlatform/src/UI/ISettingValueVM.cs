/*
 * Exposes the SettingValueMemento that captures a setting value view model's state.
 */
using Galrobex.Platform.SettingsModel.RpcMessages;

namespace Galrobex.Platform.UI;

public interface ISettingValueVM
{
	SettingValueMemento Memento { get; }

	string? ValueAsString { get; set; }

	string? SpecType { get; }

	bool CanSetNull { get; }
}
