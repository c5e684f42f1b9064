using Galrobex.Platform.PluginManagement.CollectionMessages;
namespace Galrobex.Platform.UI;

/// <summary>
/// Represents view model wrapper for plugin setting manifest including current value state.
/// </summary>
public interface IPluginSettingVM
{
    // This wrapper currently exists so the area where tree data grid will use it
    // can have an expander template applied to expand value object model.

    PluginSettingDefinitionMessage PluginSettingDefinition { get; }

    ISettingValueVM SettingValueVM { get; }
}
