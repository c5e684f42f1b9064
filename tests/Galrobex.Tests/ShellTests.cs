/*
 * The shell's start: the bootstrapper registers the services the client resolves, settings
 * written through them are kept in the local SQLite database, and the main menu that the shell's
 * own view binds holds File and Help.
 */
using Calcium.Services;
using Galrobex.Shell;
using Galrobex.Shell.Commanding.MenuModel;
using Galrobex.Shell.UI;
using Lanrabex.SettingsModel;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Galrobex.Tests;

public class ShellTests
{
    [Fact]
    public Task BootstrapperRegistersServicesAndSettingsPersist() => Client.OnUIThread(async () =>
    {
        var folder = Directory.CreateTempSubdirectory("galrobex-shell-").FullName;
        DeploymentConfigForShell.LocalFolderPathFunc = () => folder;

        await new ShellBootstrapper().RunAsync();

        Assert.True(Dependency.IsRegistered<IMessenger>());
        Assert.True(Dependency.IsRegistered<IDialogService>());
        var settings = Dependency.Resolve<ISettingsService>();
        settings.SetSetting("ServerUrl", "http://127.0.0.1:5080");
        settings.SetSetting("ServerAutoConnect", true);

        var reopened = new SqliteSettingsStore();
        reopened.Initialize();
        Assert.Equal("http://127.0.0.1:5080", reopened["ServerUrl"]);
        Assert.Equal(true, reopened["ServerAutoConnect"]);

        var menus = new IdeVM().MainMenu.Items;
        Assert.Equal(new object[] { "File", "Help" }, menus.Cast<MenuVM>().Select(m => m.Header));
    });
}
