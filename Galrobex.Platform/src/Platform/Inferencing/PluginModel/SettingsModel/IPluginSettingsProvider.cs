/*
 * Supplies a plugin's settings as a read-only map from setting name to a nullable value.
 */
namespace Galrobex.Platform.Inferencing.PluginModel.SettingsModel;

public interface IPluginSettingsProvider
{
    IReadOnlyDictionary<string, object?> GetSettings();
}
