/*
 * Returns every plugin registration the container holds, keyed by string.
 */
namespace Galrobex.Inferencing.PluginModel;

public interface IPluginContainer
{
    IReadOnlyDictionary<string, PluginRegistration> GetPluginRegistrations();
}
