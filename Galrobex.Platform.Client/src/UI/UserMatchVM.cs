/*
 * One person found by a member search: id, username and whether they already belong to the
 * organization, which decides whether they are added or invited.
 */
using Galrobex.Platform.TeamModel.RpcTeamService;

namespace Galrobex.Platform.UI;

public class UserMatchVM(UserMatch match) : ViewModelBaseEx
{
	public Guid PublicId => match.PublicId;

	public string Username => match.Username;

	public bool IsInOrganization => match.IsInOrganization;
}
