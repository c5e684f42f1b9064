/*
 * Presents one notification for reading and keeps it in step with the server. When the view is
 * shown, OnViewShown checks a gate and skips work at design time. Otherwise it marks the
 * notification read on the thread pool through the remote notification management service, then
 * updates the local reading status. As a message subscriber it watches notification change events
 * and publishes a close request for itself when its notification's id is among the removed ones.
 * The window title is built from the notification's subject.
 */
using Calcium;
using Calcium.Messaging;
using Microsoft.Extensions.Logging;
using Galrobex.ComponentModel;
using Galrobex.Platform.EntityModel.DeliveryModel.CollectionMessages;
using Galrobex.Platform.Localizability;
using Galrobex.Platform.NotificationModel;
using Galrobex.Platform.NotificationModel.RpcNotificationManagementService;
using Galrobex.Platform.RpcServices;
using Galrobex.Shell;
using Galrobex.Shell.ComponentModel;
using Galrobex.Shell.ComponentModel.Composition;
using Galrobex.Shell.UI;
using Galrobex.Threading;
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using System.Threading.Tasks;

namespace Galrobex.Platform.UI;

public class NotificationReadingVM
        : ValidatingVMBase, INotifyDataErrorInfo, IChildrenContainer, IMessageSubscriber<NotificationsChangedEvent>
{
    private readonly ChildrenContainer childrenContainer;
    private NotificationVM notification;
    private readonly OneTimeGate shownGate = new OneTimeGate();

    [SetsRequiredMembers]
    public NotificationReadingVM()
            : base(() => ClientResources.NotificationReadingView_Title_Format01)
    {
        if (UIEnvironment.DesignTime)
        {
            Notification = GetNotificationVMForDesignTime();
        }
        // The delegate reads the field when it is invoked, not now, so the container sees
        // whichever notification is set at that time.
        Func<object?> func = () => notification;
        childrenContainer = new ChildrenContainer(func);
        SetTitleFunc();
    }

    IEnumerable IChildrenContainer.Children => childrenContainer.Children;

    public required NotificationVM Notification
    {
        get => notification;
        set => Set(ref notification, value);
    }


    private void SetTitleFunc()
    {
        // Formatting runs each time TitleFunc is called, so the title follows the current
        // notification's subject.
        TitleFunc = () => string.Format(ClientResources.NotificationReadingView_Title_Format01, notification.Subject);
    }

    public void OnViewShown()
    {
        if (!shownGate.IsOpen())
        {
            return;
        }
        if (UIEnvironment.DesignTime)
        {
            return;
        }
        Populate();
        MarkAsRead();
    }

    private void Populate()
    {
    }

    #region IMessageSubscriber

    Task IMessageSubscriber<NotificationsChangedEvent>.ReceiveMessageAsync(NotificationsChangedEvent message)
    {
        // Only removals matter here; any other change type leaves the screen open.
        if (message.ChangeType == ChangedEventType.ItemsRemoved)
        {
            if (message.ItemsRemovedArgs == null)
            {
                // A removal event without its removed-items arguments throws instead of being
                // ignored.
                throw new System.InvalidOperationException("message.ItemsRemovedArgs must not be null.");
            }
            if (message.ItemsRemovedArgs.Ids.Contains(notification.PublicId))
            {
                RequestClose();
            }
        }
        return Task.CompletedTask;
    }
    #endregion  IMessageSubscriber

    private void RequestClose()
    {
        // The request carries this view model so its handler can tell which view to close, and it
        // is published on the thread pool rather than handled inline.
        this.Messenger.PublishOnThreadPool(new CloseViewRequest(this));
    }

    private NotificationVM GetNotificationVMForDesignTime()
    {
        // This takes the second item, so the design-time collection must hold at least two.
        var message = NotificationsVM.GetDesignTimeCollection()[1];
        return new NotificationVM(message, () => message.Subject);
    }

    private void MarkAsRead()
    {
        var executor = Dependency.Resolve<ISafeExecutor>();
        // OnViewShown returns before the service call finishes, because the call is handed to the
        // executor to run on the thread pool.
        executor.RunOnThreadPool(() => SetReadingStatusAsync(ReadingStatusId.Read));
    }

    private async Task SetReadingStatusAsync(ReadingStatusId statusId)
    {
        var resolver = Dependency.Resolve<IRpcServiceResolver>();
        var service = await resolver.ResolveAsync<INotificationManagementService>(true);
        await service.SetReadingStatus(new SetReadingStatusRequest
        {
            NotificationPublicIds = new HashSet<Guid> { Notification.PublicId },
            ReadingStatus = statusId
        });
        // The local status changes only after the service call completes without throwing, so a
        // failed call leaves it as it was.
        Notification.ReadingStatus = statusId;
    }
}
