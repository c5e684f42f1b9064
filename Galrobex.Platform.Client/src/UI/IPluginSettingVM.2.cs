/*
 * Pairs a plugin setting definition message with the view model that edits its value.
 */
using Galrobex.Platform.PluginManagement.CollectionMessages;

namespace Galrobex.Platform.UI;

public interface IPluginSettingVM
{
    PluginSettingDefinitionMessage PluginSettingDefinition { get; }
    ISettingValueVM SettingValueVM { get; }
}
