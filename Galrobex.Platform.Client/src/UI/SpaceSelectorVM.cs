/*
 * Lists the user's spaces and organizations and turns a clicked space into the app-wide current
 * space. Populate loads both collections, feeds the proxies, rebuilds the organization lookup and
 * builds menus; it runs when the view is first shown and on each authenticated sign-in message.
 * Choosing a space registers the space, its organization membership and their identifiers with
 * Dependency, then publishes changing, changed and organization-changed messages in that order.
 * Deleting a space requires the user to retype its name before the organization RPC service is
 * called.
 */
using Calcium.Messaging;
using Calcium.MissingTypes.System.Windows.Input;
using Calcium.UIModel.Input;
using Galrobex.Platform.Collections;
using Galrobex.Platform.IdentityManagement.Authentication;
using Galrobex.Platform.Localizability;
using Galrobex.Platform.OrganizationModel.CollectionMessages;
using Galrobex.Platform.Security.PermissionsModel;
using Galrobex.Platform.SettingsModel;
using Galrobex.Platform.SpaceModel;
using Galrobex.Platform.SpaceModel.Policies;
using Galrobex.Platform.SpaceModel.UserSpacesModel;
using Galrobex.Platform.SpaceModel.UserSpacesModel.CollectionMessages;
using Galrobex.Shell.Commanding.MenuModel;
using Galrobex.Shell.Commanding.ToolbarModel;
using Galrobex.Shell.Localizability;
using Material.Icons;
using System.Collections.ObjectModel;
using System.Diagnostics.CodeAnalysis;
using System.Text.RegularExpressions;
using Calcium.DialogModel;
using Calcium.Services;
using Galrobex.Shell.DialogModel;
using Galrobex.Shell.DialogModel.ToastModel;
using Galrobex.Shell.LauncherModel.Launchers;
using IOrganizationService = Galrobex.Platform.RpcServices.IOrganizationService;
using Galrobex.Shell;
using Galrobex.Threading;
using LocalizedResources = Galrobex.Shell.Localizability.LocalizedResources;

namespace Galrobex.Platform.UI;

public partial class SpaceSelectorVM : VMBase, IMessageSubscriber<UserAuthenticationMessage>
{
	/// <summary>
	/// OnViewShown calls Populate only while this gate's IsOpen() returns true.
	/// </summary>
	private readonly OneTimeGate shownGate = new OneTimeGate();

	/// <summary>
	/// Each UserSpaceMessage in the source that Populate supplies is wrapped in a UserSpaceVM.
	/// </summary>
	public CollectionProxy<UserSpaceVM, UserSpaceMessage, Guid> UserSpacesProxy { get; }
		= new CollectionProxy<UserSpaceVM, UserSpaceMessage, Guid>(model => new UserSpaceVM(model));

	/// <summary>
	/// Organization messages pass through a UserOrganizationMemento before they become view models.
	/// </summary>
	public CollectionProxy<UserOrganizationVM, UserOrganizationMessage, Guid> UserOrganizationsProxy { get; }
		= new CollectionProxy<UserOrganizationVM, UserOrganizationMessage, Guid>(model
			=> new UserOrganizationVM(new UserOrganizationMemento(model)));

	/// <summary>
	/// BuildMenus runs on every Populate, and this gate decides whether the menu items are added.
	/// </summary>
	private readonly OneTimeGate menusBuiltGate = new OneTimeGate();
	[SetsRequiredMembers]
	public SpaceSelectorVM() : base(() => ClientResources.SpaceSelector_Title)
	{
		// At design time OnViewShown returns early, so this is the only place sample data is
		// loaded.
		if (UIEnvironment.DesignTime)
		{
			Populate();
		}
	}

	public void OnViewShown()
	{
		if (shownGate.IsOpen() == false)
		{
			return;
		}

		if (UIEnvironment.DesignTime)
		{
			return;
		}

		Populate();
	}

	private void Populate()
	{
		ReadOnlyObservableCollection<UserSpaceMessage> userSpaceMessages;
		ReadOnlyObservableCollection<UserOrganizationMessage> userOrganizationMessages;

		// Design time uses in-memory samples instead of resolving services.
		if (UIEnvironment.DesignTime)
		{
			var designTime = new DesignTime();
			userSpaceMessages = designTime.GetUserSpaceMessages();
			userOrganizationMessages = designTime.GetUserOrgMessages();
		}
		else
		{
			var collectionService = Dependency.Resolve<EntityModel.DeliveryModel.ICollectionService>();
			userSpaceMessages = collectionService.GetReadOnlyCollection<Guid, UserSpaceMessage>("UserSpaces");
			userOrganizationMessages = collectionService.GetReadOnlyCollection<Guid, UserOrganizationMessage>("UserOrganizations");
		}

		UserSpacesProxy.Populate(userSpaceMessages);
		UserOrganizationsProxy.Populate(userOrganizationMessages);

		// The previous index is disposed before a new one is built, so only one index stays live
		// over the current collection.
		orgLookup?.Dispose();
		// The index is keyed by message Id, while selection looks up the space's
		// OrganizationPublicId, so these values must match for a selection to succeed.
		orgLookup = new ReadOnlyFastLookupIndex<Guid, UserOrganizationMessage>(userOrganizationMessages,
			userOrganizationMessage => userOrganizationMessage.Id);

		BuildMenus();
	}

	private ReadOnlyFastLookupIndex<Guid, UserOrganizationMessage>? orgLookup;

	public ReadOnlyFastLookupIndex<Guid, UserOrganizationMessage>? OrgLookup
	{
		get => orgLookup;
		set => Set(ref orgLookup, value);
	}

	/// <summary>
	/// Signing in repopulates the lists; any authentication message still refreshes
	/// CreateSpaceCommand so it re-reads the authenticated flag.
	/// </summary>
	Task IMessageSubscriber<UserAuthenticationMessage>.ReceiveMessageAsync(UserAuthenticationMessage message)
	{
		if (message.UserIsAuthenticated)
		{
			Populate();
		}

		RefreshCommands();

		return Task.CompletedTask;
	}

	private UserSpaceVM? selectedSpace;

	/// <summary>
	/// Setting this announces nothing; HandleSpaceClick publishes the selection.
	/// </summary>
	public UserSpaceVM? SelectedSpace
	{
		get => selectedSpace;
		set => Set(ref selectedSpace, value);
	}

	private async Task SendSelectionChangedMessageAsync(UserSpaceVM userSpaceVM)
	{
		// Each guard below logs and returns before anything is registered or published, so an
		// invalid selection leaves app state unchanged.
		var spacePublicId = userSpaceVM.Space.SpacePublicId;
		if (spacePublicId == Guid.Empty)
		{
			Log.Warn($"Selected space ID is empty.");
			return;
		}

		var spaceOrgPublicId = userSpaceVM.Space.OrganizationPublicId;
		if (spaceOrgPublicId == Guid.Empty)
		{
			Log.Warn($"Selected space has empty organization ID.");
			return;
		}
		
		// orgLookup is null until the first Populate.
		if (orgLookup == null)
		{
			Log.Error($"Unable to select space. {nameof(orgLookup)} should not be null.");
			return;
		}

		if (orgLookup.TryGetItem(spaceOrgPublicId, out var userOrgMessage) == false || userOrgMessage == null)
		{
			string message = $"Failed to locate {nameof(userOrgMessage)} with organization ID. {spaceOrgPublicId}";
			Log.Warn(message);
			return;
		}

		// Registration comes before publishing, so handlers of the messages below can resolve the
		// newly selected values.
		Dependency.Register(userOrgMessage);
		Dependency.Register(userSpaceVM.Space);
		Dependency.Register<ISpaceIdentifier>(new SpaceIdentifier
		{
			PublicId = spacePublicId
		});
		Dependency.Register<IOrganizationIdentifier>(new OrganizationIdentifier
		{
			PublicId = spaceOrgPublicId
		});
		// Each publish is awaited before the next one, which keeps the order changing, changed,
		// then organization.
		await Messenger.PublishAsync(new SpaceSelectionChangingMessage());
		await Messenger.PublishAsync(new SpaceSelectionChangedMessage(spacePublicId));
		await Messenger.PublishAsync(new OrgSelectionChangedMessage(spaceOrgPublicId));
	}

	/// <summary>
	/// Nothing happens when no space is selected; otherwise the work runs through
	/// SafeExecutor.ExecuteSafelyAsync tagged with this method's name.
	/// </summary>
	public async void HandleSpaceClick()
	{
		if (selectedSpace != null)
		{
			await SafeExecutor.ExecuteSafelyAsync(async () =>
			{
				await SendSelectionChangedMessageAsync(selectedSpace);
			}, nameof(HandleSpaceClick));
		}
	}

	private void RefreshCommands()
	{
		CreateSpaceCommand.Refresh();
	}

	private AsyncUICommand<UserSpaceVM>? deleteSpaceCommand;
	public AsyncUICommand<UserSpaceVM> DeleteSpaceCommand => deleteSpaceCommand ??= new AsyncUICommand<UserSpaceVM>(
		DeleteSpaceAsync, CanDeleteSpaceAsync)
	{
		IconCharacter = MaterialIconKind.Delete.ToString(),
		TextFunc = _ => Task.FromResult(LocalizedResources.ShellResources.Global_Phrase_Delete)
	};

	/// <summary>
	/// The result is true exactly when the view model is not Busy; a permission refusal is reported
	/// by the server call in DeleteSpaceAsync.
	/// </summary>
	private Task<bool> CanDeleteSpaceAsync(UserSpaceVM userSpaceVM)
	{
		try
		{
			return Task.FromResult(!Busy);
		}
		catch (Exception e)
		{
			return Task.FromException<bool>(e);
		}
	}

	private async Task DeleteSpaceAsync(UserSpaceVM userSpaceVM)
	{
		if (UIEnvironment.DesignTime)
		{
			return;
		}

		var dialogService = Dependency.Resolve<IDialogService>();

		// Prompt user to type space name after delete message
		string question = ClientResources.SpaceSelector_DeleteSpace_Body_Warning + "\r\n\r\n" +
		                  ClientResources.SpaceSelector_DeleteSpace_EnterSpaceName;
		var space = userSpaceVM.Space;
		// The validation pattern is the escaped name, anchored at both ends and matched without
		// regard to case. Example: "My.Space" accepts "my.space" but not "MyXSpace", because the
		// dot is literal.
		var response = await dialogService.AskQuestionAsync(new TextQuestion(question, InputScopeNameValue.Default)
		{
			ValidationExpression = @"(?i)^" + Regex.Escape(space.SpaceName) + "$",
			ValidationFailedMessage = ClientResources.SpaceSelector_DeleteSpace_NameDoesNotMatch,
			Caption = LocalizedResources.ShellResources.Question_DeleteItem_Caption
		});

		// A null response, a null inner response or an invalid answer all cancel the delete.
		if (response?.Response?.HasValidAnswer != true)
		{
			return;
		}

		// The check below repeats the dialog's rule with an ordinal case-insensitive comparison,
		// so "ALPHA" confirms deleting "Alpha".
		string input = response.Response!.Text;

		// Check if users response matches
		if (userSpaceVM.Space.SpaceName.Equals(input, StringComparison.OrdinalIgnoreCase) == false)
		{
			return;
		}

		// If so, send delete message to server
		var rpcOrganizationService = await Dependency.Resolve<IRpcServiceResolver>().ResolveAsync<IOrganizationService>(true);

		// Only the space's public ID is sent.
		var request = new OrganizationModel.RpcOrganizationService.DeleteSpaceRequest
		{
			SpacePublicId = space.SpacePublicId
		};

		OrganizationModel.RpcOrganizationService.DeleteSpaceResponse? deleteResponse = null;
		try
		{
			deleteResponse = await rpcOrganizationService.DeleteSpace(request, default(ProtoBuf.Grpc.CallContext));
		}
		catch (Grpc.Core.RpcException e) when (e.StatusCode == Grpc.Core.StatusCode.PermissionDenied)
		{
			// PermissionDenied gets its own message, and deleteResponse stays null.
			Log.Error("Attempt to delete a space resulted in permission denied.", e);
			await Dependency.Resolve<IDialogService>()
				.ShowErrorAsync(LocalizedResources.ShellResources.Permissions_PermissionRequired);
		}
		catch (Exception e)
		{
			Log.Error("An error occurred while attempting to delete item.", e);
			await Dependency.Resolve<IDialogService>()
				.ShowErrorAsync(LocalizedResources.ShellResources.Global_ProblemCommunicatingWithServer);
		}

		// Both catch paths leave deleteResponse null, so the toast follows only a completed call.
		if (deleteResponse != null)
		{
			await dialogService.ShowToastAsync(ToastType.Success, ClientResources.Global_DeletionSuccessful);
		}
	}
}
