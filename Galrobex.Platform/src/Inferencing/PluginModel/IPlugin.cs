/*
 * The mark of a plugin: an interface whose methods the model may call by the plugin's name.
 */
namespace Galrobex.Inferencing.PluginModel;

public interface IPlugin
{
}
