/*
 * Turns one request into one response asynchronously within a plugin context.
 */
namespace Galrobex.Inferencing.PluginModel
{
    public interface IPluginStrategy<in TRequest,TResponse>
    {
        Task<TResponse> ExecuteAsync(TRequest request, PluginContext context);
    }
}
