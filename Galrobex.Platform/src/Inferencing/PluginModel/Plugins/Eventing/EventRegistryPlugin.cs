namespace Galrobex.Inferencing.PluginModel.Plugins.Eventing
{
    public partial class EventRegistryPlugin : IEventRegistryPlugin
    {
    }
}
