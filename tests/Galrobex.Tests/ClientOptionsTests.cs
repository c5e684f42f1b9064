/*
 * The client's options and its launch link: a change made in the options screen is kept in the
 * local settings store and applied, and a galrobex:// link's host is the server the connection
 * screen connects to.
 */
using Avalonia;
using Avalonia.Styling;
using Calcium.Services;
using Calcium.UserOptionsModel;
using Calcium.UserOptionsModel.UserOptions;
using Galrobex.Platform;
using Galrobex.Platform.ApplicationModel.LaunchProtocol;
using Galrobex.Platform.EntityModel.DeliveryModel;
using Galrobex.Platform.ServerConnectivity;
using Galrobex.Platform.SettingsModel;
using Galrobex.Platform.UI;
using Galrobex.Shell.Theming;
using OptionsVM = Galrobex.Shell.UI.OptionsVM;
using Lanrabex.SettingsModel;

namespace Galrobex.Tests;

public class ClientOptionsTests
{
    [Fact]
    public Task OptionsAreKeptInTheLocalStoreAndApplied() => Client.OnUIThread(async () =>
    {
        await Client.StartAsync();
        var options = new OptionsVM();
        options.BeginLoad();
        await Client.Until(() => options.UserOptionGroups.Count == 1);

        var general = options.UserOptionGroups[0];
        general.OfType<StringUserOption>().Single(o => o.SettingsKey == "ServerUrl").Value = "http://localhost:5999";
        general.OfType<ListOption<ThemeType>>().Single().Value = ThemeType.Dark;
        options.SaveOptions();

        var reopened = new SqliteSettingsStore();
        reopened.Initialize();
        Assert.Equal("http://localhost:5999", reopened["ServerUrl"]);
        Assert.Equal(ThemeType.Dark, ClientSettings.Instance.ThemeSettings.ThemeType);
        Assert.Equal(ThemeVariant.Dark, Application.Current!.RequestedThemeVariant);
    });

    [Fact]
    public Task ALightThemeChosenAfterTheSystemsOneIsApplied() => Client.OnUIThread(async () =>
    {
        await Client.StartAsync();
        var options = new OptionsVM();
        options.BeginLoad();
        await Client.Until(() => options.UserOptionGroups.Count == 1);

        var theme = options.UserOptionGroups[0].OfType<ListOption<ThemeType>>().Single();
        theme.Value = ThemeType.SystemDefault;
        options.SaveOptions();
        theme.Value = ThemeType.Light;
        options.SaveOptions();

        Assert.Equal(ThemeVariant.Light, Application.Current!.RequestedThemeVariant);
    });

    [Fact]
    public Task TheLaunchLinksHostIsTheServerTheClientConnectsTo() => Client.OnUIThread(async () =>
    {
        using var server = await StandInServer.StartAsync();
        await Client.StartAsync();
        // A client that has not met this server yet, as in the job tests.
        Dependency.Register<IDialogService>(Client.User);
        try
        {
            await Dependency.Resolve<ICollectionService>().StopListeningAsync();
        }
        catch (OperationCanceledException)
        {
        }
        Dependency.Resolve<IRpcServiceResolver>().ResetChannel();
        Dependency.Resolve<IConnectivityService>().Connected = false;

        Assert.True(DeepLinkParser.TryParse("galrobex://connect?host=" + server.Url, out var link));
        Dependency.Register(link);
        try
        {
            var window = new MainWindowVM();
            ((IInitializableViewModel)window.RootVM.ContentVM!).OnViewShown();
            await Client.Until(() => window.RootVM.ContentVM is SetupVM);
            Assert.Equal(server.Url, ClientSettings.Instance.CommonSettings.ServerUrl);
        }
        finally
        {
            // The tests that follow start without a launch link.
            Dependency.Register<DeepLink>(() => null!);
        }
    });
}
