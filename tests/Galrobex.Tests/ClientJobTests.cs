/*
 * The client's jobs against the server stand-in, started for each test on its own loopback port:
 * connect, first-run setup, sign out, sign in, register, spaces and a space's main content. Each
 * test drives the view models that the client's screens show, as its views would, from the main
 * window down; the user at the screen answers the dialogs.
 */
using Calcium.Services;
using Galrobex.Platform;
using Galrobex.Platform.EntityModel.DeliveryModel;
using Galrobex.Platform.IdentityManagement.Authentication;
using Galrobex.Platform.Security.PermissionsModel.CollectionMessages;
using Galrobex.Platform.ServerConnectivity;
using Galrobex.Platform.SettingsModel;
using Galrobex.Platform.UI;
using Galrobex.Shell;

namespace Galrobex.Tests;

public partial class ClientJobTests : IAsyncLifetime
{
    StandInServer server = null!;
    MainWindowVM window = null!;
    readonly UserAtTheScreen user = Client.User;

    RootVM Root => window.RootVM;

    public async Task InitializeAsync()
    {
        server = await StandInServer.StartAsync();
        await Client.OnUIThread(StartClientAsync);
    }

    async Task StartClientAsync()
    {
        await Client.StartAsync();
        // Each test meets a server the client has not seen: a new channel, no connection yet and
        // no deliveries still awaited from the last one.
        Dependency.Register<IDialogService>(user);
        try
        {
            await Dependency.Resolve<ICollectionService>().StopListeningAsync();
        }
        catch (OperationCanceledException)
        {
            // The stopped stream ends with its cancellation.
        }
        Dependency.Resolve<IRpcServiceResolver>().ResetChannel();
        Dependency.Resolve<IConnectivityService>().Connected = false;
        window = new MainWindowVM();
    }

    public async Task DisposeAsync()
    {
        await Client.OnUIThread(() =>
        {
            user.CloseDialogs();
            return Task.CompletedTask;
        });
        server.Dispose();
    }

    static T Shown<T>(T viewModel)
    {
        (viewModel as IInitializableViewModel)?.OnViewShown();
        return viewModel;
    }

    async Task ConnectAsync()
    {
        var connection = Shown((ServerConnectionVM)Root.ContentVM!);
        // A saved address is tried at once; the user changes it instead.
        if (connection.ContentVM is ConnectingToServerVM)
            await connection.CancelConnectionCommand.ExecuteAsync(null);
        var form = (ServerConnectionFormVM)connection.ContentVM!;
        form.ServerUrl = server.Url;
        await form.ConnectCommand.ExecuteAsync(null);
        await Client.Until(() => Root.ContentVM is SetupVM or SpaceSelectorVM);
    }

    async Task SetUpAsync()
    {
        var setup = Shown((SetupVM)Root.ContentVM!);
        var key = (SetupKeyVM)setup.SelectedWizard;
        key.AccessKey = (await server.SetupKey).ToString();
        await key.NextCommand.ExecuteAsync(null);
        await Client.Until(() => setup.SelectedWizard is SetupIntroVM);
        await setup.SelectedWizard.NextCommand.ExecuteAsync(null);

        var settings = Shown((RequiredSettingsVM)setup.SelectedWizard);
        await Client.Until(() => settings.GroupedSettings != null);
        ((SettingValueStringVM)settings.SettingsProxy.Items[0].SettingValueVM).Value = "Acme";
        await settings.NextCommand.ExecuteAsync(null);

        var owner = Shown((OwnerCreationVM)setup.SelectedWizard);
        Fill(owner.RegistrationVM, "owner");
        await owner.NextCommand.ExecuteAsync(null);

        var confirmation = Shown((OwnerConfirmationVM)setup.SelectedWizard);
        confirmation.RegistrationConfirmationVM.ConfirmationCode = await server.ConfirmationCodeFor("owner@example.com");
        await Client.Until(() => Root.ContentVM is SpaceSelectorVM);
    }

    /// <summary>The space selector once the user's organization has been delivered to it.</summary>
    async Task<SpaceSelectorVM> SpaceSelectorAsync()
    {
        var selector = (SpaceSelectorVM)Root.ContentVM!;
        selector.OnViewShown();
        await Client.Until(() => selector.UserOrganizationsProxy.Items is { Count: 1 });
        return selector;
    }

    static void Fill(RegistrationVM registration, string name)
    {
        registration.Username = name;
        registration.EmailAddress = name + "@example.com";
        registration.GivenName = "Given";
        registration.Surname = "Surname";
        registration.Password = "Secret-pass1";
    }

    static bool SignedIn => ClientSettings.Instance.CommonSettings.UserIsAuthenticated
                            && Dependency.Resolve<IAuthenticationService>().HasAuthorizationTokens();

    async Task<AuthenticationAndRegistrationVM> SignOutAsync()
    {
        await Dependency.Resolve<IMessenger>().PublishAsync(new ShowSignInDialogMessage());
        await Client.Until(() => user.Dialogs.LastOrDefault() is AuthenticationAndRegistrationVM);
        var dialog = (AuthenticationAndRegistrationVM)user.Dialogs.Last();
        await dialog.SignOutCommand.ExecuteAsync(null);
        // The user takes a moment before typing again, while the client winds down the session's
        // delivery stream in the background.
        await Task.Delay(TimeSpan.FromSeconds(1));
        return dialog;
    }

    [Fact]
    public Task ConnectingToANewServerOpensFirstRunSetup() => Client.OnUIThread(async () =>
    {
        await ConnectAsync();

        Assert.IsType<SetupVM>(Root.ContentVM);
        Assert.Equal(server.Url, ClientSettings.Instance.CommonSettings.ServerUrl);
    });

    [Fact]
    public Task FirstRunSetupSignsInTheOwnerAndOpensTheSpaceSelector() => Client.OnUIThread(async () =>
    {
        await ConnectAsync();
        await SetUpAsync();

        Assert.True(SignedIn);
        var selector = await SpaceSelectorAsync();
        Assert.Equal("Acme", selector.UserOrganizationsProxy.Items![0].Organization.Name);
    });

    [Fact]
    public Task SigningOutForgetsTheTokensAndLeavesTheSignInForm() => Client.OnUIThread(async () =>
    {
        await ConnectAsync();
        await SetUpAsync();

        var dialog = await SignOutAsync();

        Assert.False(SignedIn);
        // The dialog stays open on the sign-in form, and signing out again is no longer offered.
        Assert.IsType<AuthenticationVM>(dialog.ActiveViewModel);
        Assert.False(dialog.SignOutCommand.Visible);
    });

    [Fact]
    public Task DeliveriesStopAndStartAgainForTheSignedInUser() => Client.OnUIThread(async () =>
    {
        await ConnectAsync();
        await SetUpAsync();
        var selector = await SpaceSelectorAsync();
        var deliveries = Dependency.Resolve<ICollectionService>();

        await deliveries.StopListeningAsync();
        deliveries.ClearCollections();
        await deliveries.StartListeningAsync();

        await Client.Until(() => selector.UserOrganizationsProxy.Items is { Count: 1 });
    });

    [Fact]
    public Task SignInRefusesAWrongPasswordAndTakesTheRightOne() => Client.OnUIThread(async () =>
    {
        await ConnectAsync();
        await SetUpAsync();
        var dialog = await SignOutAsync();
        var signIn = (AuthenticationVM)dialog.ActiveViewModel;

        signIn.UsernameOrEmail = "owner";
        signIn.Password = "wrong-pass1";
        await signIn.SignInCommand.ExecuteAsync(null);
        Assert.False(SignedIn);
        Assert.True(signIn.HasErrors);

        signIn.Password = "Secret-pass1";
        await signIn.SignInCommand.ExecuteAsync(null);
        Assert.True(SignedIn);
    });

    [Fact]
    public Task RegisteringNeedsEveryFieldAndSignsInWithTheMailedCode() => Client.OnUIThread(async () =>
    {
        await ConnectAsync();
        await SetUpAsync();
        var dialog = await SignOutAsync();
        dialog.ShowRegistrationView();
        var registration = (RegistrationVM)dialog.ActiveViewModel;

        await registration.RegisterCommand.ExecuteAsync(null);
        Assert.True(registration.HasErrors);
        Assert.Same(registration, dialog.ActiveViewModel);

        Fill(registration, "bob");
        await registration.RegisterCommand.ExecuteAsync(null);
        var confirmation = Assert.IsType<RegistrationConfirmationVM>(dialog.ActiveViewModel);
        confirmation.ConfirmationCode = await server.ConfirmationCodeFor("bob@example.com");
        await Client.Until(() => SignedIn);
    });

    [Fact]
    public Task SpacesAreCreatedOnceByNameAndDeletedByName() => Client.OnUIThread(async () =>
    {
        await ConnectAsync();
        await SetUpAsync();
        var selector = await SpaceSelectorAsync();
        IEnumerable<string> names() => selector.UserSpacesProxy.Items?.Select(s => s.Space.SpaceName) ?? [];

        user.Answers.Enqueue("alpha-one");
        await selector.CreateSpaceCommand.ExecuteAsync(null);
        user.Answers.Enqueue("beta-two");
        await selector.CreateSpaceCommand.ExecuteAsync(null);
        await Client.Until(() => names().Count() == 2);
        user.Answers.Enqueue("beta-two");
        await selector.CreateSpaceCommand.ExecuteAsync(null);
        Assert.Single(user.Messages);

        user.Answers.Enqueue("beta-two");
        await selector.DeleteSpaceCommand.ExecuteAsync(selector.UserSpacesProxy.Items.Single(s => s.Space.SpaceName == "beta-two"));
        await Client.Until(() => names().SequenceEqual(["alpha-one"]));
    });

    /// <summary>A new space of the owner's organization, opened on its main content.</summary>
    async Task<MainContentVM> OpenSpaceAsync()
    {
        await ConnectAsync();
        await SetUpAsync();
        var selector = await SpaceSelectorAsync();
        user.Answers.Enqueue("alpha-one");
        await selector.CreateSpaceCommand.ExecuteAsync(null);
        await Client.Until(() => selector.UserSpacesProxy.Items is { Count: 1 });
        // The user opens it once the permissions of the system, the organization and the space
        // have come.
        await Client.Until(() => Dependency.Resolve<ICollectionService>().GetReadOnlyCollection<Guid, PermissionMessage>("Permissions").Count == 3);

        selector.SelectedSpace = selector.UserSpacesProxy.Items[0];
        selector.HandleSpaceClick();
        await Client.Until(() => Root.ContentVM is MainContentVM);
        var main = (MainContentVM)Root.ContentVM!;
        main.OnViewShown();
        await Client.Until(() => main.Regions.LeftRegion.Items.Count == 11 && main.Regions.CenterRegion.Items.Count == 1);
        return main;
    }

    [Fact]
    public Task OpeningASpaceShowsItsPanelsTitleAndWebLink() => Client.OnUIThread(async () =>
    {
        var main = await OpenSpaceAsync();

        Assert.Equal("Acme/alpha-one", main.ContentTitle);
        Assert.Equal(new Uri(server.Url + "/web/Acme/alpha-one"), main.WebDirectoryUri);
    });
}
