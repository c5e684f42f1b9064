/*
 * Collects the status messages for one status scenario from every plugin that can supply them,
 * merged into a single list.
 */
using Calcium;
using Galrobex.Platform.Inferencing.StatusMessaging;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace Galrobex.Platform.Inferencing;

/// <summary>
///     Provides messages from the plugins on a message by message basis. The messages are not retained, and have to be retrieved by looping through
///     each plugin.
/// </summary>
public class PluginMessagesProvider
{
	/// <summary>
	///     Gets the list of status messages for the specified status scenario.
	/// </summary>
	/// <param name="args">The arguments.</param>
	/// <returns>
	///     A list of status messages.
	/// </returns>
	public async Task<IReadOnlyList<StatusMessage>?> GetMessagesAsync(StatusProviderArgs args)
	{
		AssertArg.IsNotNull(args, nameof(args));
		AssertArg.IsNotNull(args.Plugins, $"{nameof(args)}.{nameof(args.Plugins)}");

		List<StatusMessage>? result = null;

		// Only plugins that implement IContextualMessageProvider are asked, and they are awaited
		// one after another, so the messages keep the plugins' list order.
		foreach (var plugin in args.Plugins.OfType<IContextualMessageProvider>())
		{
			var messages = await plugin.GetStatusMessagesAsync(args.StatusScenario, args.PluginContext, args.Log).NoSync();

			// The list is created only once a provider exists, so no list is allocated when no
			// provider is found.
			result ??= [];

			result.AddRange(messages);
		}

		// Despite the nullable return type, the result is never null; with no providers it is an
		// empty list.
		return result?.AsReadOnly() ?? (IReadOnlyList<StatusMessage>) [];
	}
}
