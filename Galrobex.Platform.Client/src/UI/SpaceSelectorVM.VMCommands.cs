/*
 * Supplies the window toolbar with two commands. The first publishes ShowSignInDialogMessage to
 * open sign-in. The second asks the resolved URI opener to open the feedback page. VMCommands is
 * created lazily on the first read of WindowToolbar, and the toolbar wraps a read-only view of the
 * command collection.
 */
using Calcium.Services;
using Calcium.UIModel.Input;
using Calcium.UIModel.Validation;
using Galrobex.Platform.IdentityManagement.Authentication;
using Galrobex.Platform.Localizability;
using Galrobex.Platform.Security.PermissionsModel;
using Galrobex.Platform.UI;
using Galrobex.Shell.Commanding.MenuModel;
using Galrobex.Shell.Commanding.ToolbarModel;
using Material.Icons;
using Galrobex.Shell.LauncherModel.Launchers;
using System.Collections.ObjectModel;
using System.Diagnostics.CodeAnalysis;
using LocalizedResources = Galrobex.Shell.Localizability.LocalizedResources;

namespace Galrobex.Platform.UI;

partial class SpaceSelectorVM
{
	public ToolbarVM WindowToolbar => windowCommands.Value.AuthenticationToolbar;
	private readonly Lazy<VMCommands> windowCommands = new Lazy<VMCommands>();

	private class VMCommands
	{
		public VMCommands()
		{
			var authenticationCommands = new ObservableCollection<IUICommand>
			{
				new UICommand(ShowAuthenticationView)
				{
					// The icon comes from a function that always returns the account icon name.
					IconCharacterFunc = GetAuthenticationIconCharacter,
					Text = LocalizedResources.ShellResources.Global_User
				},
				new UICommand(ShowFeedbackView)
				{
					IconCharacter = MaterialIconKind.ChatProcessingOutline.ToString(),
					Text = LocalizedResources.ShellResources.ProvideFeedback_CommandText,
				}
			};
			this.authenticationCommands = authenticationCommands;
			// The read-only wrapper reflects later changes to authenticationCommands, which the
			// field keeps.
			AuthenticationToolbar = new ToolbarVM(new ReadOnlyObservableCollection<IUICommand>(authenticationCommands));
		}

		private static string GetAuthenticationIconCharacter(object? arg)
		{
			return MaterialIconKind.Account.ToString();
		}

		private static void ShowAuthenticationView(object? obj)
		{
			// The publish task is not awaited, so the handler returns at once.
			Dependency.Resolve<IMessenger>().PublishAsync(new ShowSignInDialogMessage());
		}

		/// <summary>
		/// This parameterless overload forwards null to the static handler.
		/// </summary>
		internal void ShowAuthenticationView()
		{
			ShowAuthenticationView(null);
		}

		public ToolbarVM AuthenticationToolbar { get; }

		private readonly ObservableCollection<IUICommand> authenticationCommands;

		private static void ShowFeedbackView(object? arg)
		{
			var uriOpenerTaskRunner = Dependency.Resolve<IUriOpener>();
			var uriOpenerTask = uriOpenerTaskRunner.GetResultAsync(
				new Uri(ClientConstants.FeedbackUrl));
		}
	}
}
