/*
 * Carries the text produced by token replacement.
 */
using Galrobex.Inferencing.PluginModel;

namespace Galrobex.Inferencing.PluginModel.ApiTokenReplacement;

public class TokenReplacementResult
{
    public required string Text { get; set; }
}
