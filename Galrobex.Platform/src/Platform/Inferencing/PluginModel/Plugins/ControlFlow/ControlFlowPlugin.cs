/*
 * Declares the control-flow plugin type without any members of its own.
 */
using Galrobex.Inferencing.PluginModel;

namespace Galrobex.Platform.Inferencing.PluginModel.Plugins.ControlFlow;

internal class ControlFlowPlugin : IControlFlowPlugin
{
}
