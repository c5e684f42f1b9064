/*
 * Holds the state behind the IDE window: the region layout, a status bar model and the main menu.
 * Region management is resolved from the dependency container while the field initializers run, so
 * an IRegionManager must be resolvable before an IdeVM is constructed. Status text arrives as
 * SetStatusBarMessage objects through ReceiveMessageAsync and is handed to the StatusBarVM, which
 * later replaces it with the ready message on its own timer. A nested Menus class assembles a File
 * and a Help menu tree out of MenuVM and MenuItemVM objects, which the constructor appends to
 * MainMenu.
 */
using Calcium;
using Galrobex.Shell.ApplicationModel;
using Galrobex.Shell.Commanding.MenuModel;
using Galrobex.Shell.Commanding.StatusBarModel;
using Galrobex.Shell.Localizability.LocalizedResources;
using Galrobex.Shell.WindowModel;
using System;
using System.Diagnostics.CodeAnalysis;
using System.Threading.Tasks;

namespace Galrobex.Shell.UI;

public class IdeVM : ShellViewModelBase
{
    /// <summary>
    /// Test the xaml pipeline
    /// </summary>
    public string Greeting { get; } = "Test hi!";
    
    #region Regions

    /// <summary>
    /// The IDE's regions viewmodel.
    /// </summary>
    public WindowRegions Regions { get; } = new WindowRegions(Dependency.Resolve<IRegionManager>());

    #endregion

    #region Status Bar

    /// <summary>
    /// The status bar message model
    /// </summary>
    public StatusBarVM StatusBar { get; } = new StatusBarVM(() => ShellResources.StatusBar_Ready);
    
    #endregion

    /// <summary>
    /// Ctor
    /// </summary>
    [SetsRequiredMembers]
    public IdeVM() : base(() => ShellResources.AppTitleWithCompanyName)
    {
        MainMenu.Append = new Menus(this).MenuArray;
    }

    /// <summary>
    /// Applies the message synchronously through StatusBar.SetStatus and returns an already
    /// completed task; clearing the text afterwards is left to the status bar's timer.
    /// </summary>
    public Task ReceiveMessageAsync(SetStatusBarMessage message)
    {
        StatusBar.SetStatus(message);
        return Task.CompletedTask;
    }

    private MenuVM mainMenu = new MenuVM();
    /// <summary>
    /// The main menu on the main toolbox.
    /// </summary>
    public MenuVM MainMenu
    {
        get { return mainMenu; }
        // Assigning through Set raises a change notification, so views bound to MainMenu can pick
        // up a replacement menu tree.
        set { Set(ref mainMenu, value); }
    }

    private class Commands
    {
    }

    private class Menus
    {
        public MenuVM[] MenuArray { get; }

        public MenuVM FileMenu { get; } = new MenuVM { HeaderFunc = () => ShellResources.Menu_File };
        public MenuVM HelpMenu { get; } = new MenuVM { HeaderFunc = () => ShellResources.Help_Title };

        public Menus(IdeVM mainVM)
        {
            // Top-level menus in the order File, then Help.
            MenuArray = new[]
            {
                FileMenu,
                HelpMenu,
            };

            // Append adds to the existing Items rather than replacing them. Recent Files uses the
            // Submenu style and Export uses the Inline style, which MenuVM.CssClass turns into
            // MenuVM_Submenu and MenuVM_Inline for styling. Icons are MaterialIconKind names as
            // text, such as Upload.
            FileMenu.Append = new IMenuItem[]
            {
                new MenuItemVM { Header = "Publish", IconCharacter = Material.Icons.MaterialIconKind.Upload.ToString() },
                new MenuItemVM { Header = "New", IconCharacter = Material.Icons.MaterialIconKind.File.ToString() },
                new MenuItemVM { Header = "Open..." },
                new MenuItemVM { Header = "Save" },
                new MenuItemVM { Header = "Save As..." },
                new MenuVM { Header = "Recent Files", DisplayStyle = MenuDisplayStyle.Submenu, Append = new IMenuItem[] { new MenuItemVM { Header = "File1.txt" }, new MenuItemVM { Header = "File2.txt" } } },
                new MenuVM { Header = "Export", DisplayStyle = MenuDisplayStyle.Inline, Append = new IMenuItem[] { new MenuItemVM { Header = "To PDF" }, new MenuItemVM { Header = "To Text" }, new MenuItemVM { Header = "To Image" } } },
                new MenuItemVM { Header = "Exit" }
            };

            HelpMenu.Append = new IMenuItem[]
            {
                new MenuItemVM { Header = "View Help" },
                new MenuItemVM { Header = "Send Feedback" },
                new MenuVM { Header = "About", DisplayStyle = MenuDisplayStyle.Submenu, Append = new IMenuItem[]
                {
                    new MenuItemVM { Header = "Version Info" },
                    new MenuItemVM { Header = "License" }
                } }
            };
        }
    }
}
