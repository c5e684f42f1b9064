/*
 * Gathers the status messages shown in a conversation transcript, each a system-role
 * ConversationMessage tagged with a visibility level. StatusMessageProvider merges three sources
 * on each call: messages queued on the instance, messages gathered from plugins, and messages
 * returned by the delegate given at construction. StatusProviderArgs carries the token, plugin
 * context, plugins, log and scenario to both the delegate and the plugin gatherer.
 */
using System.Collections.Concurrent;
using System.Diagnostics.CodeAnalysis;
using System.Text.Json;
using System.Text.Json.Serialization;
using Calcium;
using Calcium.Logging;
using Galrobex.Inferencing;
using Galrobex.Inferencing.ConversationModel;
using Galrobex.Inferencing.PluginModel;
using Galrobex.Platform.ComponentModel;
using Galrobex.Platform.Inferencing.StatusMessaging;
using Galrobex.Platform.Inferencing.TranscriptModel;

namespace Galrobex.Platform.Inferencing.StatusMessaging;

public class StatusMessage
{
	public required ConversationMessage SystemMessage { get; set; }
	public required TranscriptVisibilityLevelId VisibilityLevelId { get; set; }

	/// <summary>
	/// Uses the System participant string as the sender, so the text appears as a system turn.
	/// </summary>
	public static StatusMessage FromSystemMessage(string text, TranscriptVisibilityLevelId visibilityLevelId)
	{
		var systemMessage = new ConversationMessage(
			ParticipantType.System.ToParticipantString(),
			text);

		return new StatusMessage
		{
			SystemMessage = systemMessage,
			VisibilityLevelId = visibilityLevelId
		};
	}
}

public class StatusProviderArgs
{
	public required CancellationToken Token { get; init; }
	public required PluginCompositeContext PluginContext { get; init; }
	public required IEnumerable<IPlugin> Plugins { get; init; }
	public required ILog Log { get; init; }
	public required StatusScenario StatusScenario { get; init; }
}

public class StatusMessageProvider : IStatusMessageProvider, IAsyncProvider<StatusProviderArgs, IReadOnlyList<StatusMessage>>
{
	readonly Func<StatusProviderArgs, Task<IReadOnlyList<StatusMessage>>> getMessagesFunc;
	/// <summary>
	/// A ConcurrentQueue lets AddToQueue run while ProvideItemAsync drains it.
	/// </summary>
	readonly ConcurrentQueue<StatusMessage> messageQueue = new();

	public StatusMessageProvider(Func<StatusProviderArgs, Task<IReadOnlyList<StatusMessage>>> getMessagesFunc)
	{
		this.getMessagesFunc = getMessagesFunc ?? throw new ArgumentNullException(nameof(getMessagesFunc));
	}

	public void AddToQueue(StatusMessage message)
	{
		messageQueue.Enqueue(message);
	}

	public bool Disabled { get; set; }

	public async Task<IReadOnlyList<StatusMessage>> ProvideItemAsync(StatusProviderArgs args)
	{
		// When disabled, neither the delegate nor the plugins are queried, and the queue is left
		// untouched.
		if (Disabled)
		{
			return [];
		}

		// parameter injected messages
		IReadOnlyList<StatusMessage> externalMessages = await getMessagesFunc(args).NoSync();

		// async plugins messages
		var pluginMessagesProvider = new PluginMessagesProvider();
		IReadOnlyList<StatusMessage> pluginMessages = await pluginMessagesProvider.GetMessagesAsync(args).NoSync();

		// internal message queue
		var messageQueueMessages = new List<StatusMessage>();
		while (messageQueue.TryDequeue(out var queuedMessage))
		{
			messageQueueMessages.Add(queuedMessage);
		}

		// Results come in a fixed order: queued messages first, then plugin messages, then
		// delegate messages.
		List<StatusMessage> allMessages = [.. messageQueueMessages];

		allMessages.AddRange(pluginMessages);
		allMessages.AddRange(externalMessages);
		
		return allMessages;
	}
}
