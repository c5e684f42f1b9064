namespace Galrobex.Inferencing.PluginModel.Plugins.Implementation;

internal partial class EventTriggerPlugin : IEventTriggerPlugin
{
}
