/*
 * Web search settings where the subscription key is set directly but read only asynchronously,
 * while the endpoint is a plain read-write property.
 */
using Calcium.InversionOfControl;

namespace Galrobex.Inferencing.PluginModel.Plugins.WebSearch
{
    [DefaultType(typeof(WebSearchSettings),Singleton = true)]
    public interface IWebSearchSettings
    {
        string Endpoint { get; set; }

        Task<string> GetSubscriptionKeyAsync(CancellationToken token = default);

        string SubscriptionKey { set; }
    }
}
