/*
 * Declares a class with only an empty constructor and no members.
 */
namespace Galrobex.AI.Inferencing.PluginModel.Plugins
{
    public class InternetSearchPlugin
    {
        public InternetSearchPlugin()
        {
        }
    }
}
