/*
 * The client's jobs on notifications and invitations, a space's team, system administration and
 * a space's storage against the server stand-in, with a second user who registers from the
 * sign-in dialog; the files the user picks on disk come from a folder of the test's own.
 */
using System.Collections.ObjectModel;
using System.Reflection;
using Avalonia.Platform.Storage;
using Calcium;
using Galrobex.Platform.EntityModel.DeliveryModel;
using Galrobex.Platform.NotificationModel;
using Galrobex.Platform.NotificationModel.CollectionMessages;
using Galrobex.Platform.OrganizationModel.CollectionMessages;
using Galrobex.Platform.Security.PermissionsModel;
using Galrobex.Platform.Security.PermissionsModel.CollectionMessages;
using Galrobex.Platform.SpaceModel.UserSpacesModel.CollectionMessages;
using Galrobex.Platform.SystemModel;
using Galrobex.Platform.SystemModel.RpcMessages;
using Galrobex.Platform.Telemetry;
using Galrobex.Platform.UI;
using Galrobex.Shell.FileSystem.Pickers;

namespace Galrobex.Tests;

public partial class ClientJobTests
{
    static ReadOnlyObservableCollection<T> Collection<T>(string name) where T : class, IEntity<Guid> =>
        Dependency.Resolve<ICollectionService>().GetReadOnlyCollection<Guid, T>(name);

    async Task<AuthenticationAndRegistrationVM> SignOutAgainAsync()
    {
        // The client takes a moment to let go of the dialog that the last user closed.
        user.CloseDialogs();
        await Task.Delay(500);
        return await SignOutAsync();
    }

    async Task RegisterAsync(string name)
    {
        var dialog = await SignOutAgainAsync();
        dialog.ShowRegistrationView();
        var registration = (RegistrationVM)dialog.ActiveViewModel;
        Fill(registration, name);
        await registration.RegisterCommand.ExecuteAsync(null);
        ((RegistrationConfirmationVM)dialog.ActiveViewModel).ConfirmationCode = await server.ConfirmationCodeFor(name + "@example.com");
        await Client.Until(() => SignedIn && Root.ContentVM is SpaceSelectorVM);
    }

    async Task SignInAsync(string name)
    {
        var signIn = (AuthenticationVM)(await SignOutAgainAsync()).ActiveViewModel;
        signIn.UsernameOrEmail = name;
        signIn.Password = "Secret-pass1";
        await signIn.SignInCommand.ExecuteAsync(null);
        // The user's organizations come before the user makes a space in one.
        await Client.Until(() => SignedIn && Root.ContentVM is SpaceSelectorVM && Collection<UserOrganizationMessage>("UserOrganizations").Count > 0);
    }

    /// <summary>A space of the user's, opened from the space selector once its permissions have come.</summary>
    async Task<MainContentVM> OpenAsync(string space)
    {
        var selector = (SpaceSelectorVM)Root.ContentVM!;
        selector.OnViewShown();
        await Client.Until(() => selector.UserSpacesProxy.Items?.Any(s => s.Space.SpaceName == space) == true);
        selector.SelectedSpace = selector.UserSpacesProxy.Items!.Single(s => s.Space.SpaceName == space);
        await Client.Until(() => Collection<PermissionMessage>("Permissions").Any(p => p.EntityPublicId == selector.SelectedSpace.Space.SpacePublicId));
        selector.HandleSpaceClick();
        await Client.Until(() => Root.ContentVM is MainContentVM);
        var main = (MainContentVM)Root.ContentVM!;
        main.OnViewShown();
        await Client.Until(() => main.Regions.LeftRegion.Items.Count > 0);
        return main;
    }

    /// <summary>Adds the one person the search finds to the space's team, in the role.</summary>
    static async Task<TeamVM> AddToTeamAsync(MainContentVM main, string name, InvitationSpaceRoleId role)
    {
        var team = Panel<TeamVM>(main);
        team.OnViewShown();
        team.AddMemberCommand.Execute(null);
        var adding = await EditorAsync<TeamMemberAddVM>(main);
        var people = (PeopleSelectionVM)adding.ActiveViewModel;
        people.QueryText = name;
        people.SearchCommand.Execute(null);
        await Client.Until(() => people.Matches.Count == 1);
        people.SelectCommand.Execute(people.Matches[0]);
        var roles = (RoleAssignmentVM)adding.ActiveViewModel;
        roles.OnViewShown();
        roles.SelectedRole = roles.RoleAssignmentOptions.Single(o => o.InvitationSpaceRoleId == role);
        await roles.SendInvitationCommand.ExecuteAsync(null);
        await Client.Until(() => !main.Regions.CenterRegion.Items.Contains(adding));
        return team;
    }

    /// <summary>The owner invites bob, who has registered, to alpha-one; bob accepts the invitation
    /// from the notifications of a space of his own, which stays open.</summary>
    async Task<(MainContentVM Main, NotificationsVM Notifications)> BobAcceptsAnInvitationAsync()
    {
        await OpenSpaceAsync();
        await RegisterAsync("bob");
        await SignInAsync("owner");
        await AddToTeamAsync(await OpenAsync("alpha-one"), "bob", InvitationSpaceRoleId.Editor);

        await SignInAsync("bob");
        user.Answers.Enqueue("bob-home");
        await ((SpaceSelectorVM)Root.ContentVM!).CreateSpaceCommand.ExecuteAsync(null);
        var main = await OpenAsync("bob-home");
        var notifications = Panel<NotificationsVM>(main);
        notifications.OnViewShown();
        var invitations = notifications.InvitationsVM.SpaceInvitationsProxy;
        await Client.Until(() => invitations.Items is { Count: 1 } && notifications.SortedCollection?.Count == 1);
        await invitations.Items![0].AcceptInvitationCommand.ExecuteAsync(null);
        await Client.Until(() => invitations.Items.Count == 0
            && Collection<UserSpaceMessage>("UserSpaces").Any(s => s.Space.SpaceName == "alpha-one"));
        return (main, notifications);
    }

    [Fact]
    public Task AnInvitationIsAcceptedAndItsNotificationReadAndArchived() => Client.OnUIThread(async () =>
    {
        var (main, notifications) = await BobAcceptsAnInvitationAsync();

        notifications.SortedCollection[0].ReadCommand.Execute(null);
        (await EditorAsync<NotificationReadingVM>(main)).OnViewShown();
        await Client.Until(() => Collection<NotificationMessage>("Notifications").Single().ReadingStatus == ReadingStatusId.Read);

        notifications.NotificationsProxy.SelectedItems.Add(notifications.SortedCollection[0]);
        await notifications.DeleteCommand.ExecuteAsync(null);
        await Client.Until(() => notifications.SortedCollection.Count == 0
            && !main.Regions.CenterRegion.Items.OfType<NotificationReadingVM>().Any());
        Assert.Empty(user.Messages);
    });

    [Fact]
    public Task AMemberOfTheOrganizationJoinsTheTeamOfAnotherSpace() => Client.OnUIThread(async () =>
    {
        await BobAcceptsAnInvitationAsync();
        await SignInAsync("owner");
        user.Answers.Enqueue("beta-two");
        await ((SpaceSelectorVM)Root.ContentVM!).CreateSpaceCommand.ExecuteAsync(null);
        var main = await OpenAsync("beta-two");

        var team = await AddToTeamAsync(main, "bob", InvitationSpaceRoleId.Participant);

        await Client.Until(() => team.CollectionProxy.Items?.Select(m => m.UserName).Order().SequenceEqual(["bob", "owner"]) == true);
    });

    [Fact]
    public Task SystemSettingsAreKeptAndTelemetryCountsTheUsersMade() => Client.OnUIThread(async () =>
    {
        var main = await OpenSpaceAsync();
        var administration = Panel<SystemAdministrationVM>(main);
        administration.OnViewShown();
        Assert.Single(administration.Children.OfType<SystemUsersVM>());
        var settings = administration.Children.OfType<SystemSettingsVM>().Single();
        settings.OnViewShown();
        SystemSettingVM rounds() => settings.SettingsProxy.Items!.Single(s => s.SettingDefinition.SettingCategoryPublicId == SystemSettingCategories.InferencingCategory.PublicId);
        await Client.Until(() => settings.SettingsProxy.Items?.Count > 1);

        ((SettingValueIntVM)rounds().SettingValueVM).Value = 500;
        await rounds().SaveCommand.ExecuteAsync(null);
        Assert.True(rounds().HasErrors);
        ((SettingValueIntVM)rounds().SettingValueVM).Value = 25;
        await rounds().SaveCommand.ExecuteAsync(null);
        await SignInAsync("owner");
        await Client.Until(() => Collection<SystemSettingMessage>("SystemSettings")
            .Any(s => s.SettingDefinition.SettingCategoryPublicId == SystemSettingCategories.InferencingCategory.PublicId && s.SettingValue?.IntValue == 25));

        var telemetry = administration.Children.OfType<TelemetryVM>().Single();
        telemetry.SelectedDefinitionId = TelemetryDefinitionId.HumanCreated;
        await telemetry.GetTelemetryCommand.ExecuteAsync(null);
        Assert.Equal(1, telemetry.Page!.ItemCountInTotal);
    });

    [Fact]
    public Task FilesUploadedToTheSpaceComeBackTheSameWhenDownloaded() => Client.OnUIThread(async () =>
    {
        var main = await OpenSpaceAsync();
        var storage = Panel<StorageVM>(main);
        storage.OnViewShown();
        string folder = Directory.CreateTempSubdirectory("galrobex-files-").FullName;
        string data = Path.Combine(folder, "data.bin"), notes = Path.Combine(folder, "notes.txt");
        File.WriteAllBytes(data, Enumerable.Range(0, 200_000).Select(i => (byte)(i * 7)).ToArray());
        File.WriteAllText(notes, "Quarterly notes");
        var picker = new FilesAtTheScreen { Files = [data, notes], Folder = Directory.CreateDirectory(Path.Combine(folder, "down")).FullName };
        Dependency.Register<IFilePicker>(picker);

        await storage.UploadCommand.ExecuteAsync(null);
        await Client.Until(() => storage.DirectoryItems.Items?.Select(i => i.Path).Order().SequenceEqual(["data.bin", "notes.txt"]) == true);
        storage.DirectoryItems.SelectedItems!.Add(storage.DirectoryItems.Items!.Single(i => i.Path == "data.bin"));
        await storage.DownloadCommand.ExecuteAsync(null);

        Assert.Equal(File.ReadAllBytes(data), File.ReadAllBytes(Path.Combine(picker.Folder, "data.bin")));
        Assert.Empty(user.Messages);
    });
}

/// <summary>Picks the given files to open, and the given folder.</summary>
sealed class FilesAtTheScreen : IFilePicker
{
    public string[] Files { get; init; } = [];

    public string Folder { get; init; } = "";

    public Task<OpenFilesResult> ShowOpenFilePickerAsync(FilePickerOpenOptions options) =>
        Task.FromResult(new OpenFilesResult { Files = Files.Select(PickedItem.Of<IStorageFile>).ToList() });

    public Task<SaveAsResult> ShowSaveFileAsPickerAsync(FilePickerSaveOptions options) => throw new NotSupportedException();

    public Task<FolderPickerResult> ShowFolderPickerAsync(FolderPickerOpenOptions options) =>
        Task.FromResult(new FolderPickerResult { Folders = [PickedItem.Of<IStorageFolder>(Folder)] });
}

/// <summary>A file or folder on disk as the platform's picker hands it over: its name, its path
/// and its content to read.</summary>
class PickedItem : DispatchProxy
{
    string path = "";

    public static T Of<T>(string path) where T : class
    {
        var item = DispatchProxy.Create<T, PickedItem>();
        ((PickedItem)(object)item).path = path;
        return item;
    }

    protected override object? Invoke(MethodInfo? method, object?[]? args) => method?.Name switch
    {
        "get_Name" => Path.GetFileName(path),
        "get_Path" => new Uri(path),
        "OpenReadAsync" => Task.FromResult<Stream>(File.OpenRead(path)),
        "Dispose" => null,
        _ => throw new NotSupportedException(method?.Name),
    };
}
