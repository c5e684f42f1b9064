/*
 * Exposes the SettingValueMemento that captures a setting value view model's state.
 */
using Galrobex.Platform.SettingsModel.RpcMessages;

namespace Galrobex.Platform.UI;

public interface ISettingValueVM : System.ComponentModel.INotifyPropertyChanged
{
	SettingValueMemento Memento { get; }

	/* Only the bool, int and string view models read and write their value as text. */
	string? ValueAsString { get => null; set => throw new NotSupportedException(); }

	string? SpecType => null;

	bool CanSetNull => true;
}
