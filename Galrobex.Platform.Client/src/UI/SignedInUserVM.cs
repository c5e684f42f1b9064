/*
 * Holds the signed-in UserActor for binding.
 */
using Calcium;
using Calcium.UIModel;
using Galrobex.Platform.RegisteredUserModel;
using Galrobex.Shell.Commanding;
using Galrobex.Shell.UI;

namespace Galrobex.Platform.UI;

public partial class SignedInUserVM
{
	UserActor? _user;
	string? _runningAiModel;

	public UserActor? User
	{
		get => _user;
		set
		{
			// UserActor's Equals decides whether a new instance with the same data counts as a
			// change.
			if (!Equals(_user, value))
			{
				_user = value;
				RaisePropertyChanged(nameof(User));
			}
		}
	}
}
