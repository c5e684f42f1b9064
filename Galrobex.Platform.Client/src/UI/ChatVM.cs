/*
 * Chat with the space's agent. Sending adds the user's message and a waiting notice, then streams
 * the server's replies into the list: assistant text as AI messages and system text as system
 * messages. The conversation id from the first reply carries the later messages into the same
 * conversation. A failed call shows a system error and publishes ChatExceptionEvent, so that a
 * missing model can be set up. While the list is scrolled to its end, each new message keeps it
 * there.
 */
using Calcium;
using Calcium.Collections;
using Calcium.UIModel.Input;
using Galrobex.Platform.IdentityManagement.Authentication;
using Galrobex.Platform.Inferencing;
using Galrobex.Platform.Inferencing.Exceptions;
using Galrobex.Platform.Inferencing.RpcInferencingService;
using Galrobex.Platform.Localizability;
using Galrobex.Platform.RpcServiceModel.ExceptionModel;
using Galrobex.Platform.RpcServices;
using Grpc.Core;
using Material.Icons;

namespace Galrobex.Platform.UI;

public partial class ChatVM : VMBase
{
	private Guid? conversationId;

	public ChatVM() : base(() => PermissionResources.Permission_Space_Chat_Name)
	{
		_messages = [];
		_sendMessageCommand = new ActionCommand(_ => SendMessage());
		Header = new RegionItemHeader(() => PermissionResources.Permission_Space_Chat_Name, () => MaterialIconKind.Forum);
	}

	/// <summary>
	/// Zero or more when the list shows its last message; negative when scrolled up.
	/// </summary>
	public double ScrolledDistanceFromBottom { get; set; }

	/// <summary>
	/// Enter sends the prompt; it is left to the box when there is nothing to send.
	/// </summary>
	public bool ProcessEnterPressed()
	{
		if (string.IsNullOrWhiteSpace(Prompt))
		{
			return false;
		}

		SendMessage();
		return true;
	}

	private async void SendMessage()
	{
		string? text = Prompt;

		if (string.IsNullOrWhiteSpace(text))
		{
			return;
		}

		Prompt = string.Empty;
		var userMessage = new UserMessage { Text = text, PublicId = Guid.NewGuid() };
		string username = Dependency.Resolve<IAuthenticationService>().LoggedInUser?.Username ?? string.Empty;
		AddMessage(new ChatMessage(username, ActorType.User, text, userMessage.PublicId));

		var waiting = new WaitingForGalrobexResponseMessage { Text = ClientResources.Chat_Working, PublicId = Guid.NewGuid() };
		AddMessage(waiting);

		try
		{
			var service = await Dependency.Resolve<IRpcServiceResolver>().ResolveAsync<IInferencingService>();
			var request = new ReceiveChatMessageRequest
			{
				ConversationId = conversationId,
				UserMessage = userMessage,
				SpacePublicId = Dependency.Resolve<ISpaceIdentifier>().PublicId,
			};

			await foreach (var response in service.ReceiveChatMessage(request))
			{
				conversationId = response.ConversationId;

				if (response.SystemMessage is { } systemMessage)
				{
					AddMessage(new ChatMessage(nameof(ActorType.System), ActorType.System, systemMessage.Text, systemMessage.PublicId));
				}

				if (response.AssistantMessage is { } assistantMessage)
				{
					AddMessage(new ChatMessage(nameof(ActorType.AI), ActorType.AI, assistantMessage.Text, assistantMessage.PublicId));
				}
			}
		}
		catch (RpcException ex)
		{
			Log.Error("The chat message could not be answered.", ex);
			AddMessage(new SystemErrorMessage { Text = ex.Status.Detail, PublicId = Guid.NewGuid() });
			Messenger.PublishOnThreadPool(new ChatExceptionEvent { ErrorPublicId = ex.GetErrorPublicId() });
		}
		catch (Exception ex)
		{
			Log.Error("The chat message could not be sent.", ex);
			AddMessage(new SystemErrorMessage { Text = ClientResources.Chat_Errors_UnknownErrorOccurred, PublicId = Guid.NewGuid() });
		}
		finally
		{
			waiting.Finished = true;
			_messages!.Remove(waiting);
		}
	}

	private void AddMessage(IChatMessage message)
	{
		bool atEnd = ScrolledDistanceFromBottom >= 0;
		_messages!.Add(message);

		if (atEnd)
		{
			Messenger.PublishOnThreadPool(new ScrollToEndMessage());
		}
	}
}
