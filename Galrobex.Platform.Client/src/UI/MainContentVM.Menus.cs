/*
 * Defines the commands, toolbar and menu that the main view model exposes. MainCommands holds the
 * new-conversation command, which shows ChatVM in the center region; WindowCommands builds the
 * sign-in and feedback toolbar. Menus builds a single overflow entry holding Help and Settings.
 * TabButtonsPopulator adds the new-conversation button once presence evaluation allows ChatVM.
 */
using LocalizedResources = Galrobex.Shell.Localizability.LocalizedResources;
namespace Galrobex.Platform.UI;

using Calcium;
using Calcium.Services;
using Calcium.UIModel.Input;
using Material.Icons;
using Galrobex.Platform.IdentityManagement.Authentication;
using Galrobex.Platform.Localizability;
using Galrobex.Platform.Security.ViewPresence;
using Galrobex.Shell;
using Galrobex.Shell.ApplicationModel;
using Galrobex.Shell.Commanding;
using Galrobex.Shell.Commanding.MenuModel;
using Galrobex.Shell.Commanding.ToolbarModel;
using Galrobex.Shell.LauncherModel;
using Galrobex.Shell.LauncherModel.Launchers;
using Galrobex.Shell.Localizability;
using Galrobex.Shell.UI;
using Galrobex.Threading;
using System;
using System.Collections.ObjectModel;

public partial class MainContentVM
{
    // commands

    public class MainCommands(MainContentVM mainContentVM)
    {
        /// <summary>
        /// Keeps the owning view model so commands can reach its regions and ShowView; a null
        /// argument throws.
        /// </summary>
        private readonly MainContentVM mainContentVM
            = mainContentVM ?? throw new ArgumentNullException(nameof(mainContentVM));

        private UICommand? beginNewConversationCommand;

        /// <summary>
        /// Created on first read and reused, so every button bound to it shares one instance.
        /// </summary>
        public IUICommand BeginNewConversationCommand
            => this.beginNewConversationCommand
                ??= new UICommand(this.BeginNewConversation)
                {
                    TextFunc = static o => ClientResources.Command_BeginNewConversation,
                    IconCharacter = MaterialIconKind.ForumPlus.ToString(),
                };

        /// <summary>
        /// Goes through ShowView, so a view model whose id is already in a region is activated
        /// instead of added again.
        /// </summary>
        private void BeginNewConversation(object? arg)
            => this.mainContentVM.ShowView<ChatVM>(this.mainContentVM.Regions.CenterRegion.Id);
    }

    /// <summary>
    /// Builds the two toolbar commands once; the toolbar sees them through a read-only wrapper, so
    /// only this class can change the list.
    /// </summary>
    private class WindowCommands
    {
        public ToolbarVM AuthenticationToolbar { get; }

        private readonly ObservableCollection<IUICommand> authenticationCommands;

        public WindowCommands()
        {
            var commands = new ObservableCollection<IUICommand>();

            commands.Add(new UICommand(ShowAuthenticationView)
            {
                IconCharacterFunc = GetAuthenticationIconCharacter,
                Text = LocalizedResources.ShellResources.Global_User,
            });

            commands.Add(new UICommand(ShowFeedbackView)
            {
                IconCharacter = MaterialIconKind.MessageAlert.ToString(),
                Text = LocalizedResources.ShellResources.ProvideFeedback_CommandText,
            });

            this.authenticationCommands = commands;

            this.AuthenticationToolbar = new ToolbarVM(new ReadOnlyObservableCollection<IUICommand>(
                this.authenticationCommands));
        }

        /// <summary>
        /// Returns the login icon for any argument.
        /// </summary>
        private static string GetAuthenticationIconCharacter(object? arg)
            => MaterialIconKind.Login.ToString();

        /// <summary>
        /// Publishes a sign-in dialog request, leaving the dialog to whichever subscriber handles
        /// ShowSignInDialogMessage.
        /// </summary>
        private static void ShowAuthenticationView(object? obj)
            => Dependency.Resolve<IMessenger>()
                .PublishAsync(new ShowSignInDialogMessage());

        private static void ShowFeedbackView(object? arg)
            => Dependency.Resolve<IUriOpener>()
                .GetResultAsync(new Uri(ClientConstants.FeedbackUrl));
    }

    private class ContentCommands
    {
        public ContentCommands()
        {
        }
    }

    /// <summary>
    /// MenuArray, which BuildMenus copies into the main menu, holds only RootMenu, so Help and
    /// Settings appear under that single entry.
    /// </summary>
    private class Menus
    {
        public MenuVM[] MenuArray { get; }

        public MenuVM FileMenu { get; } = new()
        {
            HeaderFunc = () => LocalizedResources.ShellResources.Menu_File,
        };

        public MenuVM HelpMenu { get; } = new()
        {
            HeaderFunc = () => LocalizedResources.ShellResources.Help_Title,
        };

        public MenuVM RootMenu { get; } = new()
        {
            HeaderFunc = () => "⋮",
        };

        public Menus(MainContentVM mainVM)
        {
            this.mainVM = mainVM ?? throw new ArgumentNullException(nameof(mainVM));

            this.FileMenu.Append = [
                new MenuItemVM
                {
                    Header = "Exit",
                },
            ];

            this.HelpMenu.Append = [
                new MenuItemVM(new UICommand(_ => this.mainVM.ShowDialog(Dependency.Resolve<AboutVM>()))
                {
                    TextFunc = _ => string.Format(
                        LocalizedResources.ShellResources.About_Format1,
                        ClientResources.AppTitleWithCompanyName),
                }),
            ];

            this.RootMenu.Append = [
                this.HelpMenu,

                new MenuItemVM(new UICommand(_ =>
                                   this.mainVM.ShowView<IOptionsVM>(this.mainVM.Regions.CenterRegion.Id))
                               {
                                   IconCharacterFunc = _ => MaterialIconKind.Cog.ToString(),
                                   TextFunc = _ => LocalizedResources.ShellResources.Settings_Title,
                               }),
            ];

            this.MenuArray = [
                this.RootMenu,
            ];
        }

        private readonly MainContentVM mainVM;
    }
}

public partial class MainContentVM
{
    private class TabButtonsPopulator(MainContentVM mainContentVM)
    {
        private readonly MainContentVM mainContentVM
            = mainContentVM ?? throw new ArgumentNullException(nameof(mainContentVM));

        private readonly OneTimeGate populateGate = new();

        internal void Populate()
        {
            if (this.populateGate.IsOpen() is false)
            {
                return;
            }

            // async void lets Populate stay synchronous for the constructor. Exceptions from async
            // void cannot reach the caller, so all of them are caught and logged here. The button
            // is added only when ChatVM is allowed.
            async void PopulateAsync()
            {
                try
                {
                    if (await Dependency.Resolve<IViewPresenceEvaluator>().IsViewAllowedAsync(typeof(ChatVM)))
                    {
                        this.mainContentVM.CenterRegionButtons.Add(new ButtonVM(
                            this.mainContentVM.Commands.BeginNewConversationCommand));
                    }
                }
                catch (Exception e)
                {
                    this.mainContentVM.Log.Error("Unable to populate buttons.", e);
                }
            }

            PopulateAsync();
        }
    }
}
