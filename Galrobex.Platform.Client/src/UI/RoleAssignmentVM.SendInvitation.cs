/*
 * Sends the invitation through Parent; the command is enabled only when the view model is not busy
 * and a role is selected.
 */
using Calcium.UIModel.Input;
using Galrobex.Platform.Localizability;
using Galrobex.Platform.Security.PermissionsModel;
using System;
using System.Threading.Tasks;

namespace Galrobex.Platform.UI
{
	public partial class RoleAssignmentVM
	{
		public AsyncUICommand SendInvitationCommand
		{
			// Built on first access and cached, so every binding shares the same command instance.
			get => sendInvitationCommand ??= new AsyncUICommand(
				execute: SendInvitationAsync,
				canExecute: CanSendInvitationAsync)
			{
				TextFunc = _ => Task.FromResult(ClientResources.Team_SendInvitation)
			};
		}

		private Task<bool> CanSendInvitationAsync(object arg)
		{
			return Task.FromResult(!Busy && SelectedRole != null);
		}

		private async Task SendInvitationAsync(object obj)
		{
			// Validates everything first, and any error stops the send before Parent is called.
			await DataErrorNotifier.ValidateAllAsync();
			if (DataErrorNotifier.HasErrors)
			{
				return;
			}

			if (selectedRole is null)
			{
				Log.Error("selectedRole should not be null. Validation failed.");
				return;
			}

			// Busy stays set until the parent call finishes or throws, and CanSendInvitationAsync
			// reports false while it is set.
			var busyDisposable = BusyTracker.EnterBusy();
			try
			{
				await Parent.HandleRoleSelected(Invitee, selectedRole.InvitationSpaceRoleId, customMessage);
			}
			finally
			{
				busyDisposable?.Dispose();
			}
		}
	}
}
