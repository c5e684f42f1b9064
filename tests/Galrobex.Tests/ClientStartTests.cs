/*
 * The client's start chain: the shell and client bootstrappers register what the first screens
 * resolve, and the main window's view model opens on the server connection screen.
 */
using Galrobex.Platform;
using Galrobex.Platform.ClientVersioning;
using Galrobex.Platform.IdentityManagement.Authentication;
using Galrobex.Platform.Localizability;
using Galrobex.Platform.UI;

namespace Galrobex.Tests;

public class ClientStartTests
{
    [Fact]
    public Task StartChainOpensOnTheServerConnectionScreen() => Client.OnUIThread(async () =>
    {
        await Client.StartAsync();

        Assert.True(Dependency.IsRegistered<IRpcServiceResolver>());
        Assert.True(Dependency.IsRegistered<IAuthenticationService>());
        Assert.NotNull(Dependency.Resolve<IServerVersionResolver>());
        Assert.NotNull(Dependency.Resolve<IResourceResolver>());
        var window = new MainWindowVM();
        Assert.IsType<ServerConnectionVM>(window.RootVM.ContentVM);
    });
}
