/*
 * Backs the role-choice step of adding a team member: it lists the assignable space roles, selects
 * Editor by default, holds an optional custom message and requires a role before sending. Populate
 * builds one option per InvitationSpaceRoleId value and reads each label and description from
 * shared resources. It runs once, from OnViewShown, or from the constructor at design time. Any
 * property change refreshes SendInvitationCommand, which hands the invitee, the chosen role and
 * the message to Parent.
 */
using Calcium;
using Calcium.UIModel;
using Calcium.UIModel.Input;
using Calcium.UIModel.Validation;
using Galrobex.Platform.Localizability;
using Galrobex.Platform.Security.PermissionsModel;
using Galrobex.Shell;
using Galrobex.Threading;
using System;
using System.Collections.ObjectModel;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using System.Text;
using System.Threading.Tasks;

namespace Galrobex.Platform.UI
{
	public partial class RoleAssignmentVM : ValidatingVMBase
	{
		/// <summary>
		/// Populate appends to roleAssignmentOptions without clearing it, so a second run would
		/// duplicate every option; OnViewShown lets it run only when this gate reports open.
		/// </summary>
		private readonly OneTimeGate shownGate = new();
		private readonly ObservableCollection<RoleAssignmentOptionVM> roleAssignmentOptions = [];
		private RoleAssignmentOptionVM selectedRole;
		private string customMessage;
		private AsyncUICommand sendInvitationCommand;

		public required TeamMemberAddVM Parent { get; init; }

		public RoleAssignmentVM()
			: base(() => ClientResources.Team_RoleAssignmentView_Title)
		{
			if (UIEnvironment.DesignTime)
			{
				Invitee = DesignTime.GetDesignTimeMatch();
				Populate();
			}

			// Registers SelectedRole so ValidateAllAsync checks it; ValidateAsync below turns a
			// null value into an error.
			DataErrorNotifier.AddValidationProperty(nameof(SelectedRole), () => SelectedRole);

			// Re-evaluates the command after any change, so selecting or clearing a role
			// immediately enables or disables sending.
			PropertyChanged += (_, _) => RefreshCommands();
		}

		private void RefreshCommands()
		{
			SendInvitationCommand.Refresh();
		}

		public override Task<ValidationCompleteEventArgs> ValidateAsync(string propertyName, object value)
		{
			// A null role gives exactly one error with a fixed id; every other property and value
			// falls through to the base validation.
			if (propertyName == nameof(SelectedRole) && value == null)
			{
				var validationError = new DataValidationError(
					Guid.Parse("b9f939a8-b00e-45d9-91bd-b54d571a3b67"),
					SharedResources.Policy_ASelectedItemIsRequired);

				var result = new ValidationCompleteEventArgs(
					propertyName,
					[validationError]);

				return Task.FromResult(result);
			}

			return base.ValidateAsync(propertyName, value);
		}

		internal void OnViewShown()
		{
			if (!shownGate.IsOpen())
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
			// Options appear in descending numeric order, so the role with the highest short value
			// is listed first.
			var spaceRoleIds = Enum.GetValues<InvitationSpaceRoleId>()
				.OrderByDescending(id => (short)id)
				.ToArray();

			foreach (var roleId in spaceRoleIds)
			{
				// The value is cast to SpaceRoleId and named from that enum, so a value named Foo
				// looks up the keys Enum_SpaceRoleId_Foo and Enum_SpaceRoleId_Foo_Description. An
				// unnamed value throws.
				var enumValueName = Enum.GetName(unchecked((SpaceRoleId)roleId))
					?? throw new InvalidOperationException("Enum value name must not be null.");
				var resourceName = $"Enum_SpaceRoleId_{enumValueName}";
				var descriptionResourceName = $"Enum_SpaceRoleId_{enumValueName}_Description";

				// A missing label or description throws instead of showing an empty option.
				var roleName = SharedResources.ResourceManager.GetString(resourceName)
					?? throw new InvalidOperationException($"Unable to resolve resource '{resourceName}'.");

				var roleDescription = SharedResources.ResourceManager.GetString(descriptionResourceName)
					?? throw new InvalidOperationException($"Unable to resolve resource '{descriptionResourceName}'.");

				var option = new RoleAssignmentOptionVM
				{
					InvitationSpaceRoleId = roleId,
					RoleName = roleName,
					RoleDescription = roleDescription,
				};

				roleAssignmentOptions.Add(option);

				// Going through the SelectedRole setter raises a change, which also refreshes the
				// command.
				if (roleId == InvitationSpaceRoleId.Editor)
				{
					SelectedRole = option;
				}
			}
		}

		public ObservableCollection<RoleAssignmentOptionVM> RoleAssignmentOptions => roleAssignmentOptions;

		public RoleAssignmentOptionVM SelectedRole
		{
			get => selectedRole;
			set => Set(ref selectedRole, value);
		}

		/// <summary>
		/// Reads Invitee.Username, so Invitee must be set before the view asks for the heading.
		/// </summary>
		public string Heading => string.Format(ClientResources.Team_RoleAssignmentView_ChooseARoleForUser_Format1, Invitee.Username);

		public required UserMatchVM Invitee { get; set; }

		public string CustomMessage
		{
			get => customMessage;
			set => Set(ref customMessage, value);
		}

		public string CustomMessageHeading => string.Format(ClientResources.Global_CustomMessage_Format1, Invitee.Username);

		/// <summary>
		/// Fixed limit of 144 characters for the custom message.
		/// </summary>
		public int CustomMessageMaxCharacters => 144;

		public required Guid SpacePublicId { get; set; }

		public static class DesignTime
		{
			/// <summary>
			/// Sample match, marked as an organization member, used only at design time.
			/// </summary>
			internal static UserMatchVM GetDesignTimeMatch()
			{
				return new UserMatchVM(new Platform.TeamModel.RpcTeamService.UserMatch()
				{
					PublicId = Guid.NewGuid(),
					Username = "EdgarCodd",
					IsInOrganization = true,
				});
			}

			/// <summary>
			/// Design-time instance whose Parent is built with no view model id.
			/// </summary>
			internal static RoleAssignmentVM GetDesignTimeRoleAssignmentVM()
			{
				return new RoleAssignmentVM()
				{
					Parent = new TeamMemberAddVM(null),
					SpacePublicId = Guid.NewGuid(),
					Invitee = DesignTime.GetDesignTimeMatch(),
				};
			}
		}
	}
}
