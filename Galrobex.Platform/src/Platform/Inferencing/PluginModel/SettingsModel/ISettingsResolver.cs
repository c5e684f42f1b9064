/*
 * Resolves the read-only settings map for a single space, identified by its integer spaceId.
 */
namespace Galrobex.Platform.Inferencing.PluginModel.SettingsModel;

public interface ISettingsResolver
{
    IReadOnlyDictionary<string, object?> GetSettings(int spaceId);
}
