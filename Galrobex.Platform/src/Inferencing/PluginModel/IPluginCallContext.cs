/*
 * Gives one plugin call read-only access to that plugin's settings.
 */
namespace Galrobex.Inferencing.PluginModel
{
    public interface IPluginCallContext
    {
        IReadOnlyDictionary<string, object> PluginSettings { get; }
    }
}
