/*
 * Whether a plugin starts out enabled; new plugins start Disabled.
 */
namespace Galrobex.AI.Inferencing.PluginModel;

public enum PluginDefaultState
{
	Disabled,
}
