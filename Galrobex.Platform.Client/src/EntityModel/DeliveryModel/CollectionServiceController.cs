/*
 * Keeps the client's server-fed collections in step with the session by reacting to messenger
 * notifications. Once initialized, it registers the well-known collections with
 * ICollectionService. Organization and workspace selections switch the service's scope, and
 * authentication notifications stop listening, clear the collections and, depending on the cause,
 * restart. Application closing clears the selected workspace and organization. Selection and
 * authentication switches run in the background under one semaphore, so only one start, stop or
 * scope change is in progress at a time.
 */
using Calcium;
using Calcium.Logging;
using Calcium.Messaging;
using Calcium.Services;
using Galrobex.Platform.ComponentModel;
using Galrobex.Platform.IdentityManagement.Authentication;
using Galrobex.Platform.Localizability;
using Galrobex.Platform.SpaceModel;
using Galrobex.Platform.UI;
using Galrobex.Shell.ApplicationModel;
using Galrobex.Threading;
using System.Diagnostics;

namespace Galrobex.Platform.EntityModel.DeliveryModel;

internal class CollectionServiceController : ServiceBase,
    IMessageSubscriber<ApplicationLifeCycleMessage>,
    IMessageSubscriber<UserAuthenticationMessage>, 
    IMessageSubscriber<SpaceSelectionChangedMessage>,
    IMessageSubscriber<OrgSelectionChangedMessage>
{
    private static readonly int lockTimeoutMS;

    /// <summary>
    /// Waits for listeningLock are limited to 20 seconds, or two minutes while a debugger is
    /// attached, so pausing at a breakpoint does not hit the limit.
    /// </summary>
    static CollectionServiceController()
    {
        lockTimeoutMS = 20_000;
        if (System.Diagnostics.Debugger.IsAttached)
        {
            lockTimeoutMS = 2 * 60_000;
        }
    }

    private readonly SemaphoreSlim listeningLock = new(1, 1); // One thread may start or stop listening at a time.
    private readonly OneTimeGate loadGate = new();
    private readonly ICollectionService collectionService;

    /// <summary>
    /// Takes listeningLock, or throws TimeoutException when it is not free within lockTimeoutMS,
    /// so no step runs without the lock and then releases it.
    /// </summary>
    private async Task EnterListeningLockAsync()
    {
        if (!await listeningLock.WaitAsync(lockTimeoutMS).NoSync())
        {
            throw new TimeoutException($"Timed out waiting for {nameof(listeningLock)}.");
        }
    }

    public CollectionServiceController(ICollectionService collectionService, IMessenger messenger)
    {
        this.collectionService =
            AssertArg.IsNotNull(collectionService, nameof(collectionService));

        // Registration waits for the base service's initialization event rather than running in
        // the constructor.
        InitializedRaiser.Event += async (s, e) => await this.LoadAsync();

        messenger.Subscribe(this);
    }

    /// <summary>
    /// Registers any well-known collections.
    /// </summary>
    private Task LoadAsync()
    {
        // Registration runs only when loadGate.IsOpen() returns true.
        if (loadGate.IsOpen())
        {
            // Register common collections.
            foreach (var collection in KnownCollectionMetadata.ConsoleCollections)
            {
                collectionService.RegisterCollection(collection.KeyType, collection.CollectionName,
                    collection.ItemType);
            }
        }

        return Task.CompletedTask;
    }

    async Task IMessageSubscriber<ApplicationLifeCycleMessage>.ReceiveMessageAsync(ApplicationLifeCycleMessage message)
    {
        // For scenarios in which an organization or space is selected but the user logs out,
        // if we don't reset the user's organization and space we'll get an exception because
        // the user will be logged out.
        if (message.State == ApplicationLifeCycleState.Closing)
        {
            // Only Closing triggers work; other life-cycle states are ignored, and this path does
            // not take listeningLock.
            await DeregisterFromOrgAndSpaceAsync();
        }
    }

    Task IMessageSubscriber<SpaceSelectionChangedMessage>.ReceiveMessageAsync(SpaceSelectionChangedMessage message)
    {
        // The switch is started in the background and the handler returns at once, so the
        // messenger is not held while the service changes scope; listeningLock orders it with
        // other switches.
        _ = SafeExecutor.BeginSafeInvokeAsync(async () =>
        {
            await EnterListeningLockAsync().NoSync();
            try
            {
                await this.collectionService.ChangeToSpaceAsync(message.SpacePublicId).NoSync();
            }
            finally
            {
                listeningLock.Release();
            }
        }).NoSync();

        return Task.CompletedTask;
    }

    Task IMessageSubscriber<OrgSelectionChangedMessage>.ReceiveMessageAsync(OrgSelectionChangedMessage message)
    {
        _ = SafeExecutor.BeginSafeInvokeAsync(async () =>
        {
            await EnterListeningLockAsync().NoSync();
            try
            {
                await this.collectionService.ChangeToOrgAsync(message.OrgPublicId).NoSync();
            }
            finally
            {
                listeningLock.Release();
            }
        }).NoSync();

        return Task.CompletedTask;
    }

    /// <summary>
    /// Runs one step and never rethrows. An Unauthenticated gRPC error, expected when nobody is
    /// signed in, is logged only at debug level; any other error is logged as an error, and the
    /// caller carries on.
    /// </summary>
    private async Task ExecuteSafely(Func<Task> asyncTask, string caller)
    {
        try
        {
            if (Log.TraceEnabled)
            {
                Log.Trace($"Executing '{caller}'");
            }

            await asyncTask();
        }
        catch (Grpc.Core.RpcException ex) when (ex.StatusCode == Grpc.Core.StatusCode.Unauthenticated)
        {
            // Known case: user not logged in.
            if (Log.DebugEnabled)
            {
                Log.Debug($"Ignoring unauthenticated error for '{caller}': {ex.Message}");
            }
        }
        catch (Exception ex)
        {
            this.Log.Error($"Error occurred while executing '{caller}': {ex.Message}", ex);
        }
    }

    private async Task DeregisterFromOrgAndSpaceAsync()
    {
        // The workspace is cleared before the organization, and each call is wrapped on its own,
        // so a failure in the first does not stop the second.
        await ExecuteSafely(async () =>
        {
            await this.collectionService.ChangeToSpaceAsync(null).NoSync();

        }, nameof(this.collectionService.ChangeToSpaceAsync)).NoSync();

        await ExecuteSafely(async () =>
        {
            await this.collectionService.ChangeToOrgAsync(null).NoSync();

        }, nameof(this.collectionService.ChangeToOrgAsync)).NoSync();
    }

    async Task IMessageSubscriber<UserAuthenticationMessage>.ReceiveMessageAsync(UserAuthenticationMessage message)
    {
        _ = SafeExecutor.BeginSafeInvokeAsync(async () =>
        {
            // DeregisterFromOrgAndSpaceAsync takes no lock itself, which matters because
            // SemaphoreSlim is not reentrant and it is called while this lock is held.
            await EnterListeningLockAsync().NoSync();
            try
            {
                // The signed-in user is about to change: clear the scope, stop listening and empty
                // the collections, without starting again.
                if (message.UserIsAuthenticated && message.Cause == UserAuthenticationMessage.NotificationCause.UserChanging)
                {
                    await DeregisterFromOrgAndSpaceAsync();
                    await ExecuteSafely(this.collectionService.StopListeningAsync, nameof(this.collectionService.StopListeningAsync)).NoSync();
                    collectionService.ClearCollections();
                }
                else if (message.Cause == UserAuthenticationMessage.NotificationCause.UserChanged)
                {
                    // The user has changed and maybe was never logged out.
                    await DeregisterFromOrgAndSpaceAsync();
                    // On a user change the collections are emptied and listening restarts only for
                    // a signed-in user; StopListeningAsync is not called on this path.
                    this.collectionService.ClearCollections();

                    if (message.UserIsAuthenticated)
                    {
                        await this.collectionService.StartListeningAsync(restartIfListening: false);
                    }
                }
                else if (message.Cause == UserAuthenticationMessage.NotificationCause.ConnectedToServer)
                {
                    // After a reconnect, listening is restarted from scratch. These calls are not
                    // wrapped by ExecuteSafely, so an exception skips the remaining steps, and the
                    // finally block still releases the lock.
                    await collectionService.StopListeningAsync();
                    collectionService.ClearCollections();

                    if (message.UserIsAuthenticated)
                    {
                        await collectionService.StartListeningAsync(restartIfListening: false);
                    }
                }
            }
            finally
            {
                listeningLock.Release();
            }
        }).NoSync();

        await Task.CompletedTask;
    }
}
