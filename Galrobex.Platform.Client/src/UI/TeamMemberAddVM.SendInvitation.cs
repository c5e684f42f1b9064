/*
 * Sends the team request for the chosen person and role, then asks for the dialog to close.
 * Organization members are added directly, and anyone else is sent an invitation followed by a
 * confirmation toast. HandleRoleSelected catches any failure, logs it and shows a generic
 * server-problem toast. In that case the close request is never published and the dialog stays
 * open.
 */
using Calcium;
using Galrobex.Platform.Localizability;
using Galrobex.Platform.RpcServices;
using Galrobex.Platform.Security.PermissionsModel;
using Galrobex.Platform.TeamModel.RpcTeamService;
using Galrobex.Shell.Localizability.LocalizedResources;
using Galrobex.Shell.UI;
using System;
using System.Threading.Tasks;

namespace Galrobex.Platform.UI
{
	public partial class TeamMemberAddVM
	{
		internal async Task HandleRoleSelected(UserMatchVM userMatch, InvitationSpaceRoleId roleId, string customMessage)
		{
			try
			{
				await SendInvitationAsync(userMatch, roleId, customMessage);
			}
			catch (Exception ex)
			{
				Log.Error("Error occurred whilst sending invitation.", ex);
				await DialogService.ShowToastAsync(ShellResources.Global_ProblemCommunicatingWithServer);
			}
		}

		private async Task SendInvitationAsync(UserMatchVM userMatch, InvitationSpaceRoleId roleId, string customMessage)
		{
			// The service is resolved before the id check, so an empty SpacePublicId still throws
			// after resolution. The catch above then reports that as a server problem.
			var teamService = await Dependency.Resolve<IRpcServiceResolver>().ResolveAsync<ITeamService>();

			if (SpacePublicId == Guid.Empty)
			{
				throw new InvalidOperationException("SpacePublicId cannot be empty.");
			}

			// The invitee's IsInOrganization flag picks the request type. Only the invitation path
			// shows the "invitation sent" toast.
			if (userMatch.IsInOrganization)
			{
				var request = new AddOrgMemberToSpaceRequest
				{
					SpacePublicId = SpacePublicId,
					InvitationSpaceRoleId = roleId,
					InviteePublicId = userMatch.PublicId,
					CustomInvitationMessage = customMessage,
				};
				await teamService.AddOrgMemberToSpace(request);
			}
			else
			{
				var request = new InviteNonOrgMemberToSpaceRequest
				{
					SpacePublicId = SpacePublicId,
					InviteePublicId = userMatch.PublicId,
					InvitationSpaceRoleId = roleId,
					CustomInvitationMessage = customMessage,
				};
				await teamService.InviteNonOrgMemberToSpace(request);
				await DialogService.ShowToastAsync(ClientResources.Team_InvitationSent);
			}

			// Reached only when the service call completed without throwing.
			RequestClose();
		}

		private void RequestClose()
		{
			// Published on the thread pool with this instance as the view to close.
			Messenger.PublishOnThreadPool(new CloseViewRequest(this));
		}
	}
}
