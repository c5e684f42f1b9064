/*
 * Part of the server stand-in: chat with the agent of a space, run by the platform library's own
 * pieces. A conversation starts with the system prompt (SystemPrompts with the agent's persona and
 * instructions, the user it talks with, and the plugins described by PluginPromptTextGenerator).
 * Each user message then goes to the model endpoint that the agent uses, through the completion
 * client that CompletionClientFactory makes from the endpoint's saved settings; the plugin calls of
 * the reply run through ApiCallUtility and PluginProxy and their results join the conversation,
 * again until the model answers with no calls. Every step reaches the client as it happens: the
 * assistant's messages, and each call and its result as system messages. A model error fails the
 * call with the error's own text and the id the client tells it by. A scheduled activity runs
 * through the same loop, with the system prompt for work that no one answers.
 */
using System.Text.Json;
using System.Threading.Channels;
using Calcium;
using Calcium.Logging;
using Galrobex.Inferencing;
using Galrobex.Inferencing.ConversationModel;
using Galrobex.Inferencing.PluginModel;
using Galrobex.Inferencing.PluginModel.InstructionsModel;
using Galrobex.Platform.AgentsModel;
using Galrobex.Platform.Inferencing;
using Galrobex.Platform.Inferencing.CompletionModel;
using Galrobex.Platform.Inferencing.Exceptions;
using Galrobex.Platform.Inferencing.RpcInferencingService;
using Galrobex.Platform.ModelManagement.CollectionMessages;
using Galrobex.Platform.RpcServices;
using Galrobex.Platform.SettingsModel;
using Galrobex.Platform.Text.Json;
using Galrobex.Platform.Tooling.CollectionMessages;
using Grpc.Core;
using ProtoBuf.Grpc;

namespace Galrobex.ServerStandIn;

public class InferencingService(Store store, Deliveries deliveries) : IInferencingService
{
	/// <summary>
	/// The most rounds of model reply and plugin calls for one user message.
	/// </summary>
	const int MaxRounds = 10;

	static readonly JsonSerializerOptions Readable = new() { Encoder = System.Text.Encodings.Web.JavaScriptEncoder.UnsafeRelaxedJsonEscaping };

	public IAsyncEnumerable<ReceiveChatMessageResponse> ReceiveChatMessage(ReceiveChatMessageRequest request, CallContext context = default)
	{
		var (userId, _) = store.Caller(context);
		var replies = Channel.CreateUnbounded<ReceiveChatMessageResponse>();
		var cancellation = context.CancellationToken;
		_ = Task.Run(async () =>
		{
			try
			{
				await RunAsync(userId, request, replies.Writer, cancellation);
				replies.Writer.Complete();
			}
			catch (Exception ex)
			{
				replies.Writer.Complete(ex as RpcException ?? Failure(ex));
			}
		}, CancellationToken.None);

		return replies.Reader.ReadAllAsync(CancellationToken.None);
	}

	async Task RunAsync(Guid userId, ReceiveChatMessageRequest request, ChannelWriter<ReceiveChatMessageResponse> replies, CancellationToken cancellation)
	{
		Space space;
		Conversation? conversation = null;
		lock (store.Sync)
		{
			space = store.SpaceOf(userId, request.SpacePublicId);
			if (request.ConversationId is { } id && store.Conversations.TryGetValue(id, out var kept) && kept.SpaceId == space.PublicId)
				conversation = kept.Conversation;
		}

		Guid conversationId = request.ConversationId is { } given && conversation is not null ? given : Guid.NewGuid();
		await ConverseAsync(userId, space, conversationId, conversation, ExecutionScenario.Interactive, request.UserMessage.Text, replies.WriteAsync, cancellation);
	}

	/// <summary>
	/// The agent loop on one user message, in a kept conversation or in a new one (kept under the
	/// given id) that starts with the scenario's system prompt: chat with the user, or a scheduled
	/// activity carried out for that user with no one to answer.
	/// </summary>
	internal async Task ConverseAsync(Guid userId, Space space, Guid conversationId, Conversation? conversation, ExecutionScenario scenario, string text,
		Func<ReceiveChatMessageResponse, CancellationToken, ValueTask> send, CancellationToken cancellation)
	{
		User user;
		int spaceNumber;
		(Guid Id, string Name, HttpModelMessage Model, float Temperature, string Preamble) agent;
		lock (store.Sync)
		{
			user = store.Users.Single(u => u.PublicId == userId);
			spaceNumber = store.SpaceNumber(space.PublicId);
			agent = AgentOf(space);
		}

		var plugins = ChatPlugins.Create(store, space.OrganizationId);
		var log = Dependency.Resolve<ILog>();
		log.Info($"Chat of @{user.Username} (user id {user.PublicId:N}) with @{agent.Name} in {space.Name}.");
		var pluginContext = new PluginCompositeContext
		{
			HostContext = new EmptyHostContext(),
			SharedContext = new PluginSharedContext(log, cancellation) { AgentPublicId = agent.Id, SpaceId = spaceNumber },
		};

		if (conversation is null)
		{
			conversation = new Conversation();
			string prompt = (scenario == ExecutionScenario.NonInteractiveActivity ? SystemPrompts.ActivityExecution : SystemPrompts.GetInteractivePrompt(agent.Preamble))
				.Replace("{Username}", user.Username).Replace("{UserFirstName}", user.GivenName);
			string? pluginsText = await new PluginPromptTextGenerator().GetPluginsTextAsync(plugins.Types, scenario);
			conversation.AddSystemMessage(prompt + "\n\n" + pluginsText);
			conversation.AddSystemMessage(scenario == ExecutionScenario.NonInteractiveActivity
				? $"You are @{agent.Name}. You carry out a task that @{user.Username} ({user.GivenName}), whose user id is {user.PublicId:N}, scheduled; no one answers you."
				: $"You are @{agent.Name}. You talk with @{user.Username} ({user.GivenName}), whose user id is {user.PublicId:N}.");
			lock (store.Sync)
				store.Conversations[conversationId] = (space.PublicId, conversation);
		}

		conversation.AddMessage(new ConversationMessage(ParticipantType.User.ToParticipantString(), text));

		var client = CreateClient(agent.Model, log);
		var settings = new CompletionSettings { Temperature = agent.Temperature };
		for (int round = 0; round < MaxRounds; round++)
		{
			AssistantResponse response;
			try
			{
				response = await client.GetAssistantResponseWithRetryAsync(settings, conversation, log);
			}
			catch (Exception ex) when (ex is not RpcException)
			{
				throw Errors.FailedPrecondition(ex is ModelSettingException ? ModelConfigRpcException.ErrorPublicId : ModelCallException.ErrorPublicId,
					$"The model endpoint '{agent.Model.ModelName}' failed: {ex.Message}");
			}

			conversation.AddAssistantMessage(response.RawContent);
			if (!string.IsNullOrWhiteSpace(response.Message))
				await send(Reply(conversationId, assistant: response.Message), cancellation);

			var calls = response.ApiCalls ?? [];
			if (calls.Count == 0)
				return;

			foreach (var call in calls)
			{
				await send(Reply(conversationId, system: $"Calling {call.PluginName} {call.Endpoint} {JsonSerializer.Serialize(call.RequestBody, Readable)}", call: call), cancellation);
				ApiResponse result;
				try
				{
					result = (await ApiCallUtility.GetApiResultsAsync(plugins.Proxy, [call], pluginContext))[0];
				}
				catch (Exception ex) when (ex is KeyNotFoundException or InvalidOperationException or JsonException)
				{
					// An unknown plugin or endpoint, or a body of the wrong shape: the model hears of
					// it like any failed call.
					result = new ApiResponse(ex is JsonException ? 400 : 404, [ex.Message], call.PublicId);
				}

				ApiCallUtility.AddApiResultToConversation(conversation, result);
				// Shown with relaxed escaping, so that <, ' and & read as plainly as in the agent's answer.
				await send(Reply(conversationId, system: $"Result of {call.PluginName} {call.Endpoint}: {Dependency.Resolve<IJsonSerializer>().Serialize(result, enableUnsafeJsonEscaping: true)}", call: call, success: result.Success), cancellation);
				ScheduleService.Follow(store, deliveries, space.PublicId, userId, result);
			}
		}

		await send(Reply(conversationId, system: $"The agent stopped after {MaxRounds} rounds of plugin calls."), cancellation);
	}

	/// <summary>
	/// The first agent of the space that has a model endpoint, else the organization's agent when it
	/// has one; with neither, the client is told that no agent model is defined.
	/// </summary>
	internal (Guid Id, string Name, HttpModelMessage Model, float Temperature, string Preamble) AgentOf(Space space)
	{
		foreach (var agent in store.Items("SpaceAgents", space.PublicId).Values.Cast<SpaceAgentMessage>())
			if (agent.HttpModel is { } model)
				return (agent.PublicId, agent.Username, model, agent.TemperatureFloat, Preamble(agent.Persona, agent.Instructions));

		foreach (var agent in store.Items("OrganizationAgents", space.OrganizationId).Values.Cast<OrganizationAgentMessage>())
			if (agent.HttpModel is { } model)
				return (agent.PublicId, agent.Username, model, agent.TemperatureFloat, Preamble(agent.Persona, agent.Instructions));

		throw Errors.FailedPrecondition(AgentModelNotDefinedException.ErrorPublicId, "No agent of this space has a model endpoint. Define a model endpoint and give it to an agent.");
	}

	static string Preamble(string persona, string instructions) =>
		string.IsNullOrWhiteSpace(persona + instructions) ? SystemPrompts.GalrobexPreamble : $"{persona} {instructions} ".TrimStart();

	static ICompletionClient CreateClient(HttpModelMessage model, ILog log)
	{
		var factory = new CompletionClientFactory(Dependency.Resolve<ICompletionContentMappings>(), Dependency.Resolve<IResponseFormatMappings>(), log);
		var settings = model.ModelSettings.ToDictionary(s => s.OptionPublicId, s => s.SettingValue.GetObjectValue());
		return factory.CreateClient(CompletionProviders.ProviderDictionary[model.EndpointProviderId], model.ApiFormatId, settings);
	}

	static ReceiveChatMessageResponse Reply(Guid conversationId, string? assistant = null, string? system = null, ApiCall? call = null, bool? success = null) => new()
	{
		ConversationId = conversationId,
		AssistantMessage = assistant is null ? null : new AssistantMessage { Text = assistant, PublicId = Guid.NewGuid() },
		SystemMessage = system is null ? null : new SystemMessage
		{
			Text = system,
			PublicId = Guid.NewGuid(),
			ApiCallInfo = call is null ? null : new ApiCallInfo { PluginName = call.PluginName, ApiEndpoint = call.Endpoint, Success = success, PublicId = call.PublicId },
		},
	};

	static RpcException Failure(Exception ex) => new(new Status(StatusCode.Internal, ex.Message));
}
