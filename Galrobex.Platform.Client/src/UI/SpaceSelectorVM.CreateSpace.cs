/*
 * Creates a new space in one of the signed-in user's organizations. The command is enabled
 * whenever client settings report the user as authenticated. When run, it picks an organization
 * where the user is owner or administrator and asks for a name that is checked live against the
 * space name policy. It then sends a CreateSpaceRequest to the organization RPC service. A
 * duplicate name or any other failure shows an error dialog, and success shows a toast.
 */
using Calcium.DialogModel;
using Calcium.Messaging;
using Calcium.MissingTypes.System.Windows.Input;
using Calcium.Services;
using Calcium.UIModel.Input;
using Calcium.UIModel.Validation;
using Grpc.Core;
using Galrobex.Platform.IdentityManagement.Authentication;
using Galrobex.Platform.Localizability;
using Galrobex.Platform.OrganizationModel.CollectionMessages;
using Galrobex.Platform.OrganizationModel.RpcOrganizationService;
using Galrobex.Platform.RpcServices;
using Galrobex.Platform.SettingsModel;
using Galrobex.Platform.SpaceModel;
using Galrobex.Platform.SpaceModel.Policies;
using Galrobex.Platform.Security.PermissionsModel;
using Galrobex.Shell.DialogModel;
using Galrobex.Shell.DialogModel.ToastModel;
using Galrobex.Shell.Localizability;
using Material.Icons;
using ProtoBuf.Grpc;
using LocalizedResources = Galrobex.Shell.Localizability.LocalizedResources;

namespace Galrobex.Platform.UI;

partial class SpaceSelectorVM
{
	private AsyncUICommand? createSpaceCommand;
	/// <summary>
	/// The command is built on first access and then reused, so RefreshCommands refreshes the same
	/// instance the view is bound to.
	/// </summary>
	public AsyncUICommand CreateSpaceCommand => createSpaceCommand ??=
		new AsyncUICommand(
			CreateSpaceAsync,
			CanCreateSpaceAsync)
		{
			IconCharacter = MaterialIconKind.Plus.ToString(),
			TextFunc = _ => Task.FromResult(ClientResources.SpaceSelector_CreateNewSpace_Title)
		};

	/// <summary>
	/// Enablement depends only on sign-in state; the organization role is checked when the command
	/// runs.
	/// </summary>
	private Task<bool> CanCreateSpaceAsync(object? arg)
	{
		return Task.FromResult(IsSignedIn());
	}

	private bool IsSignedIn()
	{
		return ClientSettings.Instance.CommonSettings.UserIsAuthenticated;
	}

	private async Task CreateSpaceAsync(object? obj)
	{
		var userOrgs = Dependency.Resolve<EntityModel.DeliveryModel.ICollectionService>()
			.GetReadOnlyCollection<Guid, UserOrganizationMessage>("UserOrganizations");

		UserOrganizationMessage? ownerOrg = null;
		UserOrganizationMessage? adminOrg = null;

		// Look for first org where user is owner
		foreach (var org in userOrgs)
		{
			if (org.RoleId == OrganizationRoleId.Owner)
			{
				ownerOrg = org;
				break;
			}

			// Track first admin org found as fallback
			if (adminOrg == null && org.RoleId == OrganizationRoleId.Administrator)
			{
				adminOrg = org;
			}
		}

		// Prefer owner org, fall back to admin org
		var userOrgToUse = ownerOrg ?? adminOrg;
		// Example: memberships [Administrator A, other role B, Owner C] set adminOrg to A, then
		// the loop breaks at C, so C is used; [Administrator A, Administrator D] uses A.
		var orgToUse = userOrgToUse?.Organization;

		// This is null when there is no owner or administrator membership, or when the chosen
		// membership has no Organization; the command ends with a warning and shows no dialog.
		if (orgToUse == null)
		{
			Log.Warn("User has no organizations with administrator or owner.");
			return;
		}

		var spacePolicies = Dependency.Resolve<SpacePolicies>();
		var spaceNamePolicy = spacePolicies.SpaceNamePolicy;
		// This is null when the policy has no regex pair, and then nothing follows the newline in
		// the prompt.
		var successRegexString = spaceNamePolicy.RegexErrorPair?.RegexFailureMessageFunc.Invoke();

		var dialogResponse = await Dependency.Resolve<IDialogService>()
			.AskQuestionAsync(new TextQuestionEx(
					ClientResources.SpaceSelector_CreateNewSpace_SpaceName_Label + Environment.NewLine + successRegexString,
					InputScopeNameValue.Default)
				{
					Caption = ClientResources.SpaceSelector_CreateNewSpace_Title,
					ValidateFunc = (string arg) =>
					{
						// Policy exceptions are returned as a faulted task instead of being thrown
						// into the dialog.
						try
						{
							if (spaceNamePolicy.IsValid(arg, out IReadOnlySet<IDataValidationError>? errors))
							{
								return Task.FromResult(new PropertyValidationResult(true, null));
							}

							return Task.FromResult(new PropertyValidationResult(false, errors));
						}
						catch (Exception ex)
						{
							return Task.FromException<PropertyValidationResult>(ex);
						}
					},
				});

		// A cancelled or invalid answer ends here, before any server call.
		if (!dialogResponse.Response.HasValidAnswer)
		{
			return;
		}

		string spaceName = dialogResponse.Response.Text;

		var rpcOrganizationService = await Dependency.Resolve<IRpcServiceResolver>().ResolveAsync<IOrganizationService>(true);

		var request = new CreateSpaceRequest
		{
			OrganizationPublicId = orgToUse.PublicId,
			SpaceName = spaceName
		};

		CreateSpaceResponse? responseMessage = null;
		try
		{
			responseMessage = await rpcOrganizationService.CreateSpace(request, default(CallContext));
		}
		catch (RpcException e) when (e.StatusCode == StatusCode.AlreadyExists)
		{
			// The when filter lets only AlreadyExists reach this block; responseMessage stays
			// null, so no toast follows.
			Log.Error("Attempt to create a space with the same name.", e);
			if (e.StatusCode == StatusCode.AlreadyExists)
			{
				await Dependency.Resolve<IDialogService>()
					.ShowErrorAsync(ClientResources.Global_AlreadyExists);
			}
		}
		catch (Exception e)
		{
			Log.Error("An error occurred while attempting to save item.", e);
			await Dependency.Resolve<IDialogService>()
				.ShowErrorAsync(LocalizedResources.ShellResources.Global_ProblemCommunicatingWithServer);
		}

		// Both catch paths leave responseMessage null, so the toast appears only after a completed
		// call.
		if (responseMessage != null)
		{
			await DialogService.ShowToastAsync(ToastType.Success, ClientResources.Global_ItemSavedSuccessfully);
		}
	}
}
