/*
 * The shell's start: the bootstrapper registers the services the client resolves, and settings
 * written through them are kept in the local SQLite database.
 */
using Calcium.Services;
using Galrobex.Shell;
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
    });
}
