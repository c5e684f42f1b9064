/*
 * Runs the add-member dialog as a two-step flow. It starts on a people-selection child and swaps
 * ActiveViewModel to a RoleAssignmentVM once a person is picked; the view's ContentControl shows
 * whichever one is active. The chosen role comes back through HandleRoleSelected, which sends the
 * request. OnViewShown is gated to run once per instance.
 */
using Calcium;
using Calcium.UIModel;
using Calcium.UIModel.Validation;
using Galrobex.Platform.Localizability;
using Galrobex.Platform.RpcServices;
using Galrobex.Platform.Security.PermissionsModel;
using Galrobex.Platform.TeamModel.RpcTeamService;
using Galrobex.Shell;
using Galrobex.Shell.Localizability.LocalizedResources;
using Galrobex.Shell.UI;
using Galrobex.Threading;
using System;
using System.Diagnostics.CodeAnalysis;
using System.Threading.Tasks;

namespace Galrobex.Platform.UI
{
	public partial class TeamMemberAddVM : ValidatingVMBase
	{
		private readonly PeopleSelectionVM peopleSelectionVM;
		private IViewModel activeViewModel;
		private readonly OneTimeGate shownGate = new();

		[SetsRequiredMembers]
		public TeamMemberAddVM(Guid? viewModelId = null)
			: base(() => ClientResources.Team_TeamMemberAddView_Title)
		{
			// The child gets this instance as Parent so a picked person can be passed to
			// HandleMemberSelected.
			peopleSelectionVM = new PeopleSelectionVM()
			{
				Parent = this,
			};

			activeViewModel = peopleSelectionVM;

			// The base Id is replaced only when a non-null, non-empty guid is given.
			if (viewModelId.IsNullOrEmpty() == false)
			{
				Id = viewModelId.Value;
			}
		}

		public required Guid SpacePublicId { get; set; }

		internal void HandleMemberSelected(UserMatchVM userMatchVM)
		{
			// The role step takes its space id from the resolved ISpaceIdentifier, not from this
			// view model's SpacePublicId, and throws if that identifier is null or empty.
			var spaceIdentifier = Dependency.Resolve<ISpaceIdentifier>().ThrowIfNullOrEmpty();

			ActiveViewModel = new RoleAssignmentVM()
			{
				Parent = this,
				Invitee = userMatchVM,
				SpacePublicId = spaceIdentifier.PublicId,
			};
		}

		public IViewModel ActiveViewModel
		{
			get => activeViewModel;
			private set => Set(ref activeViewModel, value);
		}

		public override Task<ValidationCompleteEventArgs> ValidateAsync(string propertyName, object value)
		{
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

			// Populate has an empty body, so this gated call has no effect yet.
			Populate();
		}

		private void Populate()
		{
		}
	}
}
