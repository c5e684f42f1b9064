/*
 * The contexts a plugin call runs in. The composite context is what the host gives for a whole
 * run: the space, the agent, the log and cancellation (in the shared context) and the host's own
 * context. The plugin context adds the settings of the one call.
 */
using Calcium.Logging;

namespace Galrobex.Inferencing.PluginModel;

public class PluginCompositeContext
{
	public object? HostContext { get; init; }

	public required IPluginSharedContext SharedContext { get; init; }

	public int SpaceId => SharedContext.SpaceId;

	public CancellationToken CancellationToken => SharedContext.CancellationToken;
}

public class PluginContext(PluginCompositeContext compositeContext, IPluginCallContext callContext)
{
	public PluginCompositeContext CompositeContext { get; } = compositeContext ?? throw new ArgumentNullException(nameof(compositeContext));

	public IPluginCallContext CallContext { get; } = callContext ?? new EmptyCallContext();

	public IPluginSharedContext SharedContext => CompositeContext.SharedContext;

	public int SpaceId => CompositeContext.SpaceId;

	public Guid AgentPublicId => SharedContext.AgentPublicId;

	public CancellationToken CancellationToken => CompositeContext.CancellationToken;

	public ILog Log => SharedContext.Log;
}

public class PluginSharedContext(ILog log, CancellationToken cancellationToken) : IPluginSharedContext
{
	public Guid AgentPublicId { get; init; }

	public int SpaceId { get; init; }

	public CancellationToken CancellationToken { get; } = cancellationToken;

	public ToolContext ToolContext { get; init; } = new();

	public ILog Log { get; } = log ?? throw new ArgumentNullException(nameof(log));
}

/// <summary>
/// The tools of a run beyond the registered plugins; none are carried here.
/// </summary>
public class ToolContext
{
}

/// <summary>
/// A host context that carries nothing.
/// </summary>
public class EmptyHostContext
{
}

/// <summary>
/// A call with no plugin settings.
/// </summary>
public class EmptyCallContext : IPluginCallContext
{
	public IReadOnlyDictionary<string, object> PluginSettings { get; } = new Dictionary<string, object>();
}
