/*
 * Part of the server stand-in: the plugins an agent may call in chat, as the server hands them to
 * the platform library. Each plugin is registered with the proxy under the name its interface
 * gives, made through the [DefaultType] its interface names; the CodeExecution plugin (and what
 * works in a space's folders: the space's directories, the video feed's pictures) is made from the
 * settings the organization saved for it, and is left out until they are complete. Each call gets
 * the settings the organization saved for its plugin. Notifications and questions from the Notifier
 * and Dialog plugins go to the recipient's Notifications collection.
 */
using Calcium;
using Calcium.Logging;
using LogLevel = Calcium.Logging.LogLevel;
using Galrobex.CodeExecution.AssemblyModel;
using Galrobex.Platform.AgentsModel;
using Galrobex.Platform.Tooling.CollectionMessages;
using Galrobex.Inferencing.PluginModel;
using Galrobex.Inferencing.PluginModel.InstructionsModel;
using Galrobex.Inferencing.PluginModel.Plugins;
using Galrobex.Inferencing.PluginModel.Plugins.CodeExecution;
using Galrobex.Inferencing.PluginModel.Plugins.Dialog;
using Galrobex.Inferencing.PluginModel.Plugins.Scheduler;
using Galrobex.Inferencing.PluginModel.Plugins.VideoFeedMonitoring;
using Galrobex.Platform.EntityModel;
using Galrobex.Platform.Inferencing.PluginModel.Deferrability;
using Galrobex.Platform.NotificationModel;
using Galrobex.Platform.NotificationModel.CollectionMessages;
using Galrobex.Platform.PluginManagement.CollectionMessages;
using Galrobex.Platform.SettingsModel;

namespace Galrobex.ServerStandIn;

public record ChatPlugins(PluginProxy Proxy, List<Type> Types)
{
	/// <summary>
	/// The plugins that need nothing of the organization.
	/// </summary>
	static readonly Type[] common =
		[typeof(IImageAnalysisPlugin), typeof(INotifierPlugin), typeof(IDialogPlugin), typeof(ISchedulerPlugin), typeof(IWorkflowPlugin),
		typeof(IAgentManagerPlugin), typeof(IWebSearchPlugin), typeof(IWebpageRetrieverPlugin)];

	/// <summary>
	/// What the library resolves of its host: the log, the notification service and the plugin
	/// instructions.
	/// </summary>
	public static void Start(Store store, Deliveries deliveries, ILogger logger)
	{
		Dependency.Register<ILog>(new ServerLog(logger));
		Dependency.Register<INotificationService>(new StoreNotificationService(store, deliveries));
		var instructions = Dependency.Resolve<IPluginInstructionsProviderRegistry>();
		instructions.Register<ICodeExecutionPlugin>(new CodeExecutionInstructionsProvider());
		instructions.Register<ISchedulerPlugin>(new SchedulerInstructionsProvider());
	}

	public static ChatPlugins Create(Store store, Guid organizationId)
	{
		Dictionary<string, (Guid Id, Dictionary<string, object> Settings)> saved;
		lock (store.Sync)
		{
			saved = store.Items("Plugins", organizationId).Values.Cast<PluginMessage>().ToDictionary(p => p.PluginName,
				p => (p.PluginPublicId, p.Settings.Where(s => s.Value.SettingValue.GetObjectValue() is not null)
					.ToDictionary(s => s.Key.Name, s => s.Value.SettingValue.GetObjectValue())));
		}

		var plugins = new ChatPlugins(new PluginProxy(), []);
		foreach (var type in common)
			plugins.Add(type, (IPlugin)Dependency.Resolve(type), saved);

		if (saved.TryGetValue(ICodeExecutionPlugin.PluginName, out var codeExecution) && CodeExecutionSettings(codeExecution.Settings) is { } settings)
		{
			var directories = new PreOpenedDirectoriesProvider(settings);
			Dependency.Register<IDirectoryOperations>(directories);
			Dependency.Register<INuGetPackagesProvider>(new NuGetPackagesProvider(settings));
			plugins.Add(typeof(ICodeExecutionPlugin), new CodeExecutionPlugin(settings, directories), saved);
			plugins.Add(typeof(IVideoFeedPlugin), new VideoFeedPlugin(directories), saved);
		}

		return plugins;
	}

	void Add(Type type, IPlugin plugin, Dictionary<string, (Guid Id, Dictionary<string, object> Settings)> saved)
	{
		string name = (string)type.GetField("PluginName")!.GetValue(null)!;
		var settings = saved.GetValueOrDefault(name);
		Proxy.RegisterPlugin(name, new PluginRegistration { Plugin = plugin, PluginPublicId = settings.Id, CallContextResolver = new SavedSettings(settings.Settings ?? []) });
		Types.Add(type);
	}

	/// <summary>
	/// The CodeExecution settings when all three are given and the key is long enough for the
	/// folder names (32 bytes).
	/// </summary>
	static CodeExecutionPluginSettings? CodeExecutionSettings(Dictionary<string, object> values)
	{
		var settings = new CodeExecutionPluginSettings
		{
			IsolatedStorageDirectory = values.GetValueOrDefault(nameof(CodeExecutionPluginSettings.IsolatedStorageDirectory)) as string ?? string.Empty,
			DirectoryNameGeneratorKey = values.GetValueOrDefault(nameof(CodeExecutionPluginSettings.DirectoryNameGeneratorKey)) as string ?? string.Empty,
			IsolatedAssembliesDirectory = values.GetValueOrDefault(nameof(CodeExecutionPluginSettings.IsolatedAssembliesDirectory)) as string ?? string.Empty,
		};
		return settings.IsValid(out _) && System.Text.Encoding.UTF8.GetByteCount(settings.DirectoryNameGeneratorKey) >= 32 ? settings : null;
	}

	class SavedSettings(IReadOnlyDictionary<string, object> settings) : ICallContextResolver, IPluginCallContext
	{
		public IReadOnlyDictionary<string, object> PluginSettings => settings;

		public Task<IPluginCallContext?> ResolveAsync(PluginCompositeContext context, IPlugin plugin, Guid pluginPublicId, string methodName) =>
			Task.FromResult<IPluginCallContext?>(this);
	}
}

/// <summary>
/// Writes the library's log to the server's log, from information up.
/// </summary>
class ServerLog(ILogger logger) : LogBase
{
	public override LogLevel MinimumLogLevel { get; set; } = LogLevel.Info;

	public override Task WriteAsync(LogLevel logLevel, string message, Exception? exception, IDictionary<string, object?>? properties,
		string? memberName = null, string? filePath = null, int lineNumber = 0)
	{
		if (logLevel >= MinimumLogLevel && logLevel != LogLevel.None)
			logger.Log(logLevel >= LogLevel.Error ? Microsoft.Extensions.Logging.LogLevel.Error : logLevel >= LogLevel.Warn ? Microsoft.Extensions.Logging.LogLevel.Warning : Microsoft.Extensions.Logging.LogLevel.Information, exception, "{Message}", message);
		return Task.CompletedTask;
	}
}

/// <summary>
/// Delivers a notification, or a question, as a notification in the recipient's Notifications
/// collection, sent by the agent and scoped to its space. The answer to a question stays pending.
/// </summary>
class StoreNotificationService(Store store, Deliveries deliveries) : INotificationService
{
	public Task SendNotificationAsync(Notification notification, INotificationContext context, CancellationToken token = default)
	{
		Deliver(notification.RecipientPublicId, notification.SenderPublicId, notification.Subject, notification.Body, context);
		return Task.CompletedTask;
	}

	public Task<DeferrableResult<AskQuestionResponse>> AskQuestionAsync(INotificationService.AskQuestionRequest request, CancellationToken token = default)
	{
		var question = request.TextQuestion;
		var id = Deliver(question.RecipientPublicId, question.SenderPublicId, question.Subject, question.Body, request.NotificationContext);
		return Task.FromResult(DeferrableResult.FromDeferral<AskQuestionResponse>(new PendingResult { DeferralId = id, Message = "The question was sent; the answer comes later." }));
	}

	Guid Deliver(Guid recipientId, Guid senderId, string subject, string body, INotificationContext context)
	{
		lock (store.Sync)
		{
			if (!store.Users.Any(u => u.PublicId == recipientId))
				throw new ArgumentException("The recipient was not found.", nameof(Notification.RecipientPublicId));

			int spaceNumber = (context as SpaceNotificationContext)?.SpaceId ?? 0;
			var spaceId = spaceNumber > 0 ? store.SpaceNumbers[spaceNumber - 1] : Guid.Empty;
			string sender = store.Entities.Where(e => e.Key.Collection is "SpaceAgents" or "OrganizationAgents").SelectMany(e => e.Value)
				.Where(a => a.Key == senderId).Select(a => (a.Value as SpaceAgentMessage)?.Username ?? (a.Value as OrganizationAgentMessage)?.Username).FirstOrDefault() ?? "agent";
			var id = store.Notify(recipientId, new NotificationSenderMessage { PublicId = senderId, Username = sender, UserTypeId = UserTypeId.AI, Account = new NotificationAccountMessage { GivenName = sender, Surname = string.Empty } }, spaceId, subject, body);
			deliveries.Changed(recipientId, [id], "Notifications");
			return id;
		}
	}
}
