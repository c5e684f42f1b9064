/*
 * Declares an empty type with no members or behavior.
 */
namespace Galrobex.Inferencing.PluginModel.CommonReturnTypes;

public class FunctionError
{ }
