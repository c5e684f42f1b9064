/*
 * The client's start chain: the shell and client bootstrappers register what the first screens
 * resolve, and the main window's view model opens on the server connection screen.
 */
using Calcium.Services;
using Galrobex.Platform;
using Galrobex.Platform.Client;
using Galrobex.Platform.ClientVersioning;
using Galrobex.Platform.IdentityManagement.Authentication;
using Galrobex.Platform.Logging;
using Galrobex.Platform.Localizability;
using Galrobex.Platform.UI;
using Galrobex.Shell;
using Galrobex.Shell.ApplicationModel;

namespace Galrobex.Tests;

public class ClientStartTests
{
    [Fact]
    public async Task StartChainOpensOnTheServerConnectionScreen()
    {
        var folder = Directory.CreateTempSubdirectory("galrobex-client-").FullName;
        DeploymentConfigForShell.LocalFolderPathFunc = () => folder;
        var resolver = Galrobex.Platform.Client.App.GetDataDirectoryResolver();
        ((DataDirectoryResolver)resolver).ForcedProfileKey = Path.GetFileName(folder);
        Dependency.Register(resolver);
        Dependency.Register(new LogInitializer().InitializeLog(folder));

        await new ShellBootstrapper().RunAsync(new ShellBootstrapper.RunArgs { DoNotRegisterLog = true });
        await new ClientBootstrapper().RunAsync();

        Assert.True(Dependency.IsRegistered<IRpcServiceResolver>());
        Assert.True(Dependency.IsRegistered<IAuthenticationService>());
        Assert.NotNull(Dependency.Resolve<IServerVersionResolver>());
        Assert.NotNull(Dependency.Resolve<IResourceResolver>());
        var window = new MainWindowVM();
        Assert.IsType<ServerConnectionVM>(window.RootVM.ContentVM);
    }
}
