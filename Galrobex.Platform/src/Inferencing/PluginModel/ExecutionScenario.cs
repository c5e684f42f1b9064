/*
 * Lists the three scenarios in which plugin instructions can be requested.
 */
namespace Galrobex.Inferencing.PluginModel
{
    public enum ExecutionScenario
    {
        Interactive,
        InteractiveOperation,
        NonInteractiveActivity
    }
}
