/*
 * Base of the plugin setting rows: the setting's definition, given at creation, and the view model
 * that edits its value, which each typed subclass supplies.
 */
using Galrobex.Platform.PluginManagement.CollectionMessages;

namespace Galrobex.Platform.UI.PluginModel;

public abstract class PluginSettingVMBase : ViewModelBaseEx, IPluginSettingVM
{
	public required PluginSettingDefinitionMessage PluginSettingDefinition { get; init; }

	public abstract ISettingValueVM SettingValueVM { get; }
}
