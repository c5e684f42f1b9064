/*
 * Shares the agent and space identity, cancellation, tool context and logging with plugin code.
 */
using Calcium.Logging;

namespace Galrobex.Inferencing.PluginModel
{
    public interface IPluginSharedContext
    {
        Guid AgentPublicId { get; }
        int SpaceId { get; }
        CancellationToken CancellationToken {get;}
        ToolContext ToolContext { get; }
        ILog Log { get; }
    }
}
