/*
 * Decides asynchronously, from a plugin settings dictionary, whether that plugin is enabled,
 * honouring the cancellation token.
 */
namespace Galrobex.Inferencing.PluginModel
{
    public interface IEnabledStateEvaluator
    {
        /// <summary>
        /// Returns true of the specified settings indicate that a plugin is enabled.
        /// </summary>
        Task<bool> IsEnabledAsync(
            IReadOnlyDictionary<string, object> settings,
            CancellationToken token);
    }
}
