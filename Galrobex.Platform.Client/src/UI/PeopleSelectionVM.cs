/*
 * First step of adding a team member: searches the organization's people by text through the team
 * service and hands the picked person to the parent, which moves on to choosing a role.
 */
using Calcium;
using Calcium.UIModel.Input;
using Galrobex.Platform.RpcServices;
using Galrobex.Platform.TeamModel.RpcTeamService;
using System.Collections.ObjectModel;

namespace Galrobex.Platform.UI;

public class PeopleSelectionVM : ViewModelBaseEx
{
	private string? queryText;
	private AsyncActionCommand? searchCommand;
	private ActionCommand<UserMatchVM>? selectCommand;

	public required TeamMemberAddVM Parent { get; init; }

	public string? QueryText
	{
		get => queryText;
		set => Set(ref queryText, value);
	}

	public ObservableCollection<UserMatchVM> Matches { get; } = [];

	public AsyncActionCommand SearchCommand => searchCommand ??= new(_ => SearchAsync());

	public ActionCommand<UserMatchVM> SelectCommand => selectCommand ??= new(match => Parent.HandleMemberSelected(match));

	/// <summary>
	/// The search is limited to the selected space's organization when one is registered.
	/// </summary>
	private async Task SearchAsync()
	{
		if (string.IsNullOrWhiteSpace(QueryText))
		{
			return;
		}

		var teamService = await Dependency.Resolve<IRpcServiceResolver>().ResolveAsync<ITeamService>();
		Dependency.TryResolve(out IOrganizationIdentifier? organization);

		var response = await teamService.SearchForMember(new SearchForMemberRequest
		{
			CorrelationId = Guid.NewGuid(),
			QueryText = QueryText,
			OrganizationPublicId = organization?.PublicId,
		});

		Matches.Clear();

		foreach (var match in response.Results)
		{
			Matches.Add(new UserMatchVM(match));
		}
	}
}
