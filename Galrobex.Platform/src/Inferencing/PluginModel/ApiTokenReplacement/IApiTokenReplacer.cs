/*
 * Replaces tokens in text using the plugin context; Calcium resolves ApiTokenReplacer when nothing
 * else is registered.
 */
using System.Threading.Tasks;
using Calcium.InversionOfControl;

namespace Galrobex.Inferencing.PluginModel.ApiTokenReplacement
{
    [DefaultType(typeof(ApiTokenReplacer))]
    public interface IApiTokenReplacer
    {
        Task<TokenReplacementResult> ReplaceAsync(string text, PluginContext context);
    }
}
