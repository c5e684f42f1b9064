/*
 * Builds the notification inbox view model by wrapping each NotificationMessage in a
 * NotificationVM through a collection proxy. Populate feeds that proxy either the shared
 * notifications collection from the collection service or design-time samples, then exposes the
 * wrapped items as a collection sorted on CreationDate. Outside design time, population waits for
 * the first OnViewShown that passes the one-time gate. The archive toolbar command recomputes its
 * enabled state whenever the selection or Busy changes. When run, it sends the selected public ids
 * to the notification management service inside a busy scope and reports permission failures,
 * communication failures or partial removals.
 */
using Calcium;
using Calcium.Services;
using Calcium.UIModel.Input;
using Material.Icons;
using Galrobex.Platform.EntityModel;
using Galrobex.Platform.EntityModel.DeliveryModel;
using Galrobex.Platform.Localizability;
using Galrobex.Platform.NotificationModel;
using Galrobex.Platform.NotificationModel.CollectionMessages;
using Galrobex.Platform.RpcServices;
using Galrobex.Platform.UI.Controls.Collections;
using Galrobex.Platform.UI.Controls.Platforms.Collections;
using Galrobex.Shell;
using Galrobex.Shell.Commanding;
using Galrobex.Shell.Commanding.ToolbarModel;
using Galrobex.Shell.Localizability.LocalizedResources;
using Galrobex.Shell.UI;
using Galrobex.Threading;
using ProtoBuf.Grpc;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using System.Threading.Tasks;
using RpcNotificationManagementService = Galrobex.Platform.NotificationModel.RpcNotificationManagementService;

namespace Galrobex.Platform.UI {
  public class NotificationsVM : VMBase {

    [SetsRequiredMembers]
    public NotificationsVM() {
      invitationsVM = new InvitationsVM();
      
      NotificationsProxy = new CollectionProxy<NotificationVM, NotificationMessage, Guid>(
        message => new NotificationVM(message, () => message.Subject)
      );

      Header = new RegionItemHeader(() => ClientResources.NotificationsView_Title, () => MaterialIconKind.Email);
      // Reading DeleteCommand here creates it through its lazy getter, so the toolbar and the
      // DeleteCommand property share one instance.
      toolbarCommands = [
        DeleteCommand
      ];
      Toolbar = new ToolbarVM(new ReadOnlyObservableCollection<IUICommand>(toolbarCommands));
      // At design time OnViewShown returns early, so sample data must be loaded here instead.
      if (UIEnvironment.DesignTime) {
        Populate();
      }
      // These subscriptions keep DeleteCommand's enabled state in step with
      // CanDeleteNotificationsAsync, which depends on Busy and on the selection count.
      PropertyChanged += HandlePropertyChanged;
      NotificationsProxy.SelectedItems.CollectionChanged += SelectedItems_CollectionChanged;
    }

    private readonly InvitationsVM invitationsVM;

    public InvitationsVM InvitationsVM {
      get { return invitationsVM; }
    }

    private void SelectedItems_CollectionChanged(object? sender, System.Collections.Specialized.NotifyCollectionChangedEventArgs e) {
      RefreshCommands();
    }

    private void HandlePropertyChanged(object? sender, PropertyChangedEventArgs e) {
      if (e.PropertyName is nameof(Busy)) {
        RefreshCommands();
      }
    }

    private void RefreshCommands() {
      DeleteCommand.Refresh(null);
    }

    private readonly ObservableCollection<IUICommand> toolbarCommands;

    public ToolbarVM Toolbar { get; }

    /// <summary>
    /// OnViewShown carries on only when IsOpen returns true, which keeps repeated showings from
    /// populating again.
    /// </summary>
    private readonly OneTimeGate shownGate = new();

    public void OnViewShown() {
      if (!shownGate.IsOpen()) return;
      
      if (UIEnvironment.DesignTime) return;
      
      Populate();
    }

    /// <summary>
    /// The proxy must be populated before Items is read, because SortedCollection is built over
    /// those items. Assigning SortedCollection goes through Set, so bindings see the new
    /// collection. Invitations are initialised in the same pass, including at design time.
    /// </summary>
    private void Populate() {
      ReadOnlyObservableCollection<NotificationMessage> collection;
      if (UIEnvironment.DesignTime) {
        collection = new ReadOnlyObservableCollection<NotificationMessage>(GetDesignTimeCollection());
      }
      else {
        var collectionService = Dependency.Resolve<ICollectionService>();
        collection = collectionService.GetReadOnlyCollection<Guid, NotificationMessage>(nameof(IEntityCollectionsService.Notifications));
      }
      NotificationsProxy.Populate(collection);
      // A null Items after Populate leaves nothing to sort, so it fails loudly here instead of
      // passing null into the sorted collection.
      var items = NotificationsProxy.Items
        ?? throw new InvalidOperationException($"{nameof(NotificationsProxy)}.{nameof(CollectionProxy<NotificationVM, NotificationMessage, Guid>.Items)} must not be null.");
      // CreationDate is the sort key. The true argument is passed to SortedObservableCollection,
      // which decides how it orders the items.
      SortedCollection = new SortedObservableCollection<NotificationVM>(
        items,
        notificationVM => notificationVM.CreationDate,
        true
      );
      ((IInitializableViewModel)invitationsVM).OnViewShown();
    }

    public SortedObservableCollection<NotificationVM> SortedCollection {
      get { return sortedCollection; }
      private set => Set(ref sortedCollection, value);
    }
    /// <summary>
    /// This stays unset until Populate runs, so bindings read it as null until the view is first
    /// shown.
    /// </summary>
    private SortedObservableCollection<NotificationVM> sortedCollection;

    public CollectionProxy<NotificationVM, NotificationMessage, Guid> NotificationsProxy { get; }

    public AsyncUICommand DeleteCommand {
      get {
        return deleteCommand ??= new AsyncUICommand(DeleteNotificationsAsync, CanDeleteNotificationsAsync) {
          IconCharacter = MaterialIconKind.Archive.ToString(),
          TextFunc = _ => Task.FromResult(ClientResources.Global_Archive)
        };
      }
    }
    private AsyncUICommand deleteCommand;

    /// <summary>
    /// The command is disabled while Busy is set or when the selection is null or empty, since both
    /// fail the Count &gt; 0 pattern.
    /// </summary>
    private Task<bool> CanDeleteNotificationsAsync(object arg) {
      var result = !Busy
        && NotificationsProxy.SelectedItems is {Count: > 0};
      return Task.FromResult(result);
    }

    private async Task DeleteNotificationsAsync(object? obj) {
      if (UIEnvironment.DesignTime) return;
      var items = NotificationsProxy.SelectedItems;
      if (items == null || items.Count < 1) return;
      var resolver = Dependency.Resolve<IRpcServiceResolver>();
      // The service is resolved before the busy scope is entered, so Busy only covers the delete
      // call and its error reporting.
      var actionService = await resolver.ResolveAsync<INotificationManagementService>(authenticationRequired: true);
      using (BusyTracker.EnterBusy()) {
        RpcNotificationManagementService.DeleteNotificationsResponse? response = default;
        // The snapshot is taken before the await, so its count is the number requested even if the
        // selection changes while the call is in flight.
        var snapshot = new HashSet<NotificationVM>(items);
        try {
          response = await actionService.DeleteNotifications(
            new RpcNotificationManagementService.DeleteNotificationsRequest() {
              NotificationPublicIds = items.Select(x => x.PublicId).ToHashSet()
            },
            default
          );
        }
        catch (Grpc.Core.RpcException exception) when (exception.StatusCode is Grpc.Core.StatusCode.PermissionDenied) {
          Log.Error(
            message: "Attempt to delete an event resulted in permission denied.",
            exception: exception
          );
          await Dependency.Resolve<IDialogService>().ShowErrorAsync(
            body: ShellResources.Permissions_PermissionRequired
          );
        }
        catch (Exception exception) {
          Log.Error(
            message: "Error deleting notifications.",
            exception: exception
          );
          await DialogService.ShowErrorAsync(
            body: ShellResources.Global_ProblemCommunicatingWithServer
          );
        }
        // After an exception response is still null, so no toast follows the error dialog.
        // Example: with 3 selected and 2 ids returned, 2 != 3 and the toast is shown. If the
        // returned set is null, ?.Count gives null, which also differs from 3.
        if (response != null && response.DeletedNotificationPublicIds?.Count != snapshot.Count) {
          await DialogService.ShowToastAsync(
            caption: ClientResources.NotificationsView_ErrorDeletingNotifications
          );
        }
      }
    }

    /// <summary>
    /// Returns three unread and read samples in one space; the last two share one AI sender id.
    /// </summary>
    internal static ObservableCollection<NotificationMessage> GetDesignTimeCollection() {
      NotificationMessage CreateNotificationMessage(
        Guid spacePublicId,
        string subject,
        string body,
        string userName,
        string givenName,
        string surname,
        Guid userPublicId,
        UserTypeId userTypeId,
        ReadingStatusId readingStatusId
      ) {
        // Only non-AI senders get an account carrying given name and surname; the AI sender's
        // Account stays null.
        NotificationAccountMessage? account = null;
        if (userTypeId != UserTypeId.AI) {
          account = new NotificationAccountMessage() {
            GivenName = givenName,
            Surname = surname,
          };
        }
        // Each sample gets a fresh PublicId and a UtcNow timestamp taken at creation, so their
        // relative order under the CreationDate sort follows the order they were built in.
        return new NotificationMessage() {
          PublicId = Guid.NewGuid(),
          CreationDate = DateTime.UtcNow,
          Archived = false,
          Body = body,
          Subject = subject,
          SendAttemptCount = 1,
          ReadingStatus = readingStatusId,
          NotificationScope = new NotificationScopeMessage() {
            EntityPublicId = spacePublicId,
            EntityTypeId = NotificationScopeEntityTypeId.Space,
          },
          Sender = new NotificationSenderMessage() {
            Username = userName,
            PublicId = userPublicId,
            UserTypeId = userTypeId,
            Account = account
          },
        };
      }
      var spacePublicId = Guid.NewGuid();
      var aiPublicId = Guid.NewGuid();
      return [
        CreateNotificationMessage(
          spacePublicId,
          subject: "You been added to a space.",
          body: "User @jimDesigner has added you to a space.",
          userName: "jimDesigner",
          givenName: "Jim",
          surname: "Dean",
          userPublicId: Guid.NewGuid(),
          userTypeId: UserTypeId.Human,
          readingStatusId: ReadingStatusId.Unread
        ),
        CreateNotificationMessage(
          spacePublicId,
          subject: "Please action.",
          body: "Please action the important activity",
          userName: "Phaedra",
          givenName: string.Empty,
          surname: string.Empty,
          userPublicId: aiPublicId,
          userTypeId: UserTypeId.AI,
          readingStatusId: ReadingStatusId.Read
        ),
        CreateNotificationMessage(
          spacePublicId,
          subject: "Another notification for you.",
          body: "Please action the important activity",
          userName: "Phaedra",
          givenName: string.Empty,
          surname: string.Empty,
          userPublicId: aiPublicId,
          userTypeId: UserTypeId.AI,
          readingStatusId: ReadingStatusId.Unread
        ),
      ];
    }

  }
}
