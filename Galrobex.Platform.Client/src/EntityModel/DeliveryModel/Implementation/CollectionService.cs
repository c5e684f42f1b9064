/*
 * Keeps named entity collections up to date from a server stream and republishes each change as an
 * event. Callers register collections by name with key and entity types, link this ClientId to a
 * space or org, and then call StartListeningAsync, which runs ListenForUpdatesAsync on a
 * background task. Each streamed message goes to HandleCollectionChangedMessage, which posts
 * UpdateCollections onto the synchronization context. There the change is applied to the matching
 * holder, and only after that is the converted event published. Failed streams are retried after a
 * growing delay, and an Unauthenticated status leads to a token refresh or a sign-in request.
 * Start and stop share listeningTask and cancellationTokenSource, guarded by listeningSemaphore.
 */
#region Usings

using Calcium;
using Calcium.Concurrency;
using Calcium.Logging;
using Calcium.Services;
using Grpc.Core;
using Galrobex.ComponentModel;
using Galrobex.Platform.EntityModel.DeliveryModel.CollectionMessages;
using Galrobex.Platform.IdentityManagement;
using Galrobex.Platform.IdentityManagement.Authentication;
using Galrobex.Platform.RpcServices;
using Galrobex.Shell.ComponentModel;
using System.Collections.ObjectModel;
using System.Diagnostics;
using ProtoBuf.Grpc;

#endregion

namespace Galrobex.Platform.EntityModel.DeliveryModel.Implementation;

internal class CollectionService : ICollectionService
{
    #region Fields

    /// <summary>
    /// The wait between failed rounds grows by backoffSecondsIncrement seconds up to
    /// backoffSecondsMax, giving 1 s, 2 s … 10 s, and then 10 s for every later failure.
    /// </summary>
    private readonly int backoffSecondsMax = 10;
    private readonly int backoffSecondsIncrement = 1;
    private readonly IAuthorizationTokenRefresher tokenRefresher;
    private readonly IRpcServiceResolver rpcServiceResolver;
    private readonly ILog log;
    /// <summary>
    /// Null while no listen loop runs; StartListeningAsync sets it, and both the loop's own finally
    /// and StopListeningWithoutLockingAsync clear it.
    /// </summary>
    private Task? listeningTask = null;
    /// <summary>
    /// Replaced after every stop because a cancelled source stays cancelled; the loop reads its
    /// Token when the background task begins.
    /// </summary>
    private CancellationTokenSource cancellationTokenSource = new();
    /// <summary>
    /// Keyed by collection name, which must equal CollectionName in incoming messages; the first
    /// registration for a name stays.
    /// </summary>
    private readonly Dictionary<string, IUpdateCollection> collections = new();
    private Guid? spacePublicId;
    private Guid? orgPublicId;
    
    /// <summary>
    /// Gets the read-only dictionary of registered collections.
    /// </summary>
    public IReadOnlyDictionary<string, IUpdateCollection> Collections => collections;

    /// <summary>
    /// Gets the unique identifier for this client instance.
    /// </summary>
    internal Guid ClientId { get; } = Guid.NewGuid();

    /// <summary>
    /// Semaphore used for synchronizing access to the listening task.
    /// </summary>
    private readonly SemaphoreSlim listeningSemaphore = new(1, 1);
    
    /// <summary>
    /// Converts collection messages to changed events.
    /// </summary>
    private readonly ChangedMessageConverter messageConverter = new();
    
    /// <summary>
    /// Publishes changed messages via the messaging system.
    /// </summary>
    private readonly ChangedMessagePublisher changedMessagePublisher = new();
    
    /// <summary>
    /// Lazy loader for the messenger service.
    /// </summary>
    private readonly Lazy<IMessenger> messenger = new(() => Dependency.Resolve<IMessenger>());
    
    /// <summary>
    /// Lazy loader for the synchronization context.
    /// </summary>
    private readonly Lazy<ISynchronizationContext> synchronizationContext = new(() => Dependency.Resolve<ISynchronizationContext>());
    
    /// <summary>
    /// Lazy loader for the safe executor.
    /// </summary>
    private readonly Lazy<ISafeExecutor> safeExecutor = new(() => Dependency.Resolve<ISafeExecutor>());

    /// <summary>
    /// Tracks the last log message to avoid log spam.
    /// </summary>
    private string? lastLogMessage;

    #endregion

    #region Ctors

    /// <summary>
    /// Initializes a new instance of the <see cref="CollectionService"/> class.
    /// </summary>
    /// <param name="rpcServiceResolver">Resolver for RPC services.</param>
    /// <param name="tokenRefresher">Service for refreshing authorization tokens.</param>
    /// <param name="log">Logger for logging service events.</param>
    /// <exception cref="ArgumentNullException">Thrown if any parameter is null.</exception>
    public CollectionService(
        IRpcServiceResolver rpcServiceResolver,
        IAuthorizationTokenRefresher tokenRefresher,
        ILog log)
    {
        this.rpcServiceResolver = rpcServiceResolver.IsNotNull();
        this.tokenRefresher = tokenRefresher.IsNotNull();
        this.log = log.IsNotNull();
    }

    #endregion

    #region Register Methods

    /// <summary>
    /// Registers a collection with the service using generic type parameters.
    /// </summary>
    /// <typeparam name="TKey">The type of the entity keys.</typeparam>
    /// <typeparam name="T">The entity type, which must implement IEntity&lt;TKey&gt;.</typeparam>
    /// <param name="collectionName">The name of the collection to register.</param>
    public void RegisterCollection<TKey, T>(string collectionName)
        where T : IEntity<TKey>
    {
        // A name that is already present is left alone, so a second call with other types neither
        // replaces the first holder nor raises an error.
        if (!collections.ContainsKey(collectionName))
        {
            var collectionHolder = new CollectionHolder<TKey, T>();
            collections[collectionName] = collectionHolder;
        }
    }

    /// <summary>
    /// Registers a collection with the service using runtime type information.
    /// </summary>
    /// <typeparam name="TKey">The type of the entity keys.</typeparam>
    /// <param name="collectionName">The name of the collection to register.</param>
    /// <param name="type">The runtime type of the entity.</param>
    /// <exception cref="ArgumentException">
    /// Thrown if the provided type does not implement IEntity&lt;TKey&gt;.
    /// </exception>
    /// <exception cref="InvalidOperationException">
    /// Thrown if the activator fails to create an instance of CollectionHolder.
    /// </exception>
    public void RegisterCollection<TKey>(string collectionName, Type type)
    {
        // The type check runs before the duplicate check, so an unsuitable type throws even when
        // the name is already registered.
        var entityType = typeof(IEntity<TKey>);
        if (!entityType.IsAssignableFrom(type))
        {
            throw new ArgumentException($"Type {type.FullName} must implement IEntity.", nameof(type));
        }

        if (!collections.ContainsKey(collectionName))
        {
            // Builds the closed holder type at runtime; for example, TKey Guid and a type Widget
            // give CollectionHolder<Guid, Widget>.
            var holderType = typeof(CollectionHolder<,>).MakeGenericType(typeof(TKey), type);
            var collectionHolder = 
                System.Activator.CreateInstance(holderType) ?? 
                throw new InvalidOperationException($"Activator.CreateInstance for CollectionHolder<{typeof(TKey)}, {type}> returned null.");
            // The cast relies on every CollectionHolder being an IUpdateCollection, which the
            // generic overload's direct assignment also requires.
            collections[collectionName] = (IUpdateCollection)collectionHolder;
        }
    }

    /// <summary>
    /// Registers a collection with the service using runtime type information for both key and entity types.
    /// </summary>
    /// <param name="keyType">The runtime type of the entity keys.</param>
    /// <param name="collectionName">The name of the collection to register.</param>
    /// <param name="type">The runtime type of the entity.</param>
    /// <exception cref="ArgumentException">
    /// Thrown if the provided type does not implement IEntity&lt;TKey&gt; for the specified key type.
    /// </exception>
    /// <exception cref="InvalidOperationException">
    /// Thrown if the activator fails to create an instance of CollectionHolder.
    /// </exception>
    public void RegisterCollection(Type keyType, string collectionName, Type type)
    {
        // Closes IEntity<> over keyType so that the same assignability check as the generic
        // overloads can run when the key type is known only at runtime.
        Type entityType = typeof(IEntity<>).MakeGenericType(keyType);
        if (!entityType.IsAssignableFrom(type))
        {
            throw new ArgumentException($"Type {type.FullName} must implement IEntity.", nameof(type));
        }

        if (!collections.ContainsKey(collectionName))
        {
            var holderType = typeof(CollectionHolder<,>).MakeGenericType(keyType, type);
            var collectionHolder = 
                System.Activator.CreateInstance(holderType) 
                ?? throw new InvalidOperationException($"Activator.CreateInstance for CollectionHolder<{keyType}, {type}> returned null.");
            collections[collectionName] = (IUpdateCollection)collectionHolder;
        }
    }

    #endregion

    #region GetReadOnlyCollection

    /// <summary>
    /// Retrieves a read-only collection by name using generic type parameters.
    /// </summary>
    /// <typeparam name="TKey">The type of the entity keys.</typeparam>
    /// <typeparam name="T">The entity type implementing IEntity&lt;TKey&gt;.</typeparam>
    /// <param name="collectionName">The name of the collection to retrieve.</param>
    /// <returns>A ReadOnlyObservableCollection of entities of type T.</returns>
    /// <exception cref="InvalidOperationException">
    /// Thrown if the collection is not found or its type does not match.
    /// </exception>
    public ReadOnlyObservableCollection<T> GetReadOnlyCollection<TKey, T>(string collectionName)
        where T : IEntity<TKey>
    {
        if (Collections.TryGetValue(collectionName, out var genericCollection))
        {
            // Both type arguments must equal those used at registration; a holder registered as
            // CollectionHolder<Guid, Widget> does not match a request for another T. A type
            // mismatch gives the same exception as a missing name.
            if (genericCollection is CollectionHolder<TKey, T> match)
            {
                return match.ReadOnlyCollection;
            }
        }

        throw new InvalidOperationException($"Collection with name {collectionName} not found or invalid type.");
    }

    #endregion

    #region ClearCollections

    /// <summary>
    /// Clears all items from every registered collection.
    /// </summary>
    public void ClearCollections()
    {
        // Holders are emptied but stay registered, so later messages for the same names still
        // apply.
        foreach (var item in Collections.Values)
        {
            item.ClearItems();
        }
    }

    #endregion

    #region Start/Stop

    /// <summary>
    /// Starts listening for updates asynchronously.
    /// </summary>
    /// <param name="restartIfListening">
    /// If true, restarts the listening process if already in progress.
    /// </param>
    /// <returns>A task representing the asynchronous operation.</returns>
    /// <exception cref="InvalidOperationException">
    /// Thrown if the listening task is already running.
    /// </exception>
    public async Task StartListeningAsync(bool restartIfListening = false)
    {
        // The semaphore serialises start and stop, so two callers cannot both see no task and
        // start two listen loops.
        await listeningSemaphore.WaitAsync().NoSync();
        try
        {
            // When a loop is already running, the call either returns quietly or, with
            // restartIfListening, stops and awaits the old loop before starting a new one.
            if (listeningTask is { IsCompleted: false })
            {
                if (restartIfListening)
                {
                    await StopListeningWithoutLockingAsync().NoSync();
                }
                else
                {
                    return;
                }
            }

            log.Debug("Collection service starting...");
            if (listeningTask is { IsCompleted: false })
            {
                throw new InvalidOperationException("Listening task is already running.");
            }

            // Task.Run returns at once, so StartListeningAsync completes without waiting for the
            // stream; failures inside the loop surface only through listeningTask.
            listeningTask = Task.Run(async () =>
            {
                try
                {
                    // The token comes from the current source, and
                    // StopListeningWithoutLockingAsync swaps that source after each cancel, so a
                    // restarted loop does not begin already cancelled.
                    await ListenForUpdatesAsync(cancellationTokenSource.Token).NoSync();
                }
                finally
                {
                    // Clears the field when the loop ends by itself, for example after a failed
                    // sign-in, so that a later StartListeningAsync can start a fresh loop.
                    listeningTask = null;
                }
            });
        }
        finally
        {
            listeningSemaphore.Release();
        }
        log.Debug("Collection service started.");
    }

    /// <summary>
    /// Stops listening for updates asynchronously.
    /// </summary>
    /// <returns>A task representing the asynchronous operation.</returns>
    public async Task StopListeningAsync()
    {
        await listeningSemaphore.WaitAsync().NoSync();
        try
        {
            if (listeningTask != null)
            {
                await StopListeningWithoutLockingAsync().NoSync();
            }
        }
        finally
        {
            listeningSemaphore.Release();
        }
    }

    #endregion

    #region Change Space/Org

    /// <summary>
    /// Changes the current space asynchronously.
    /// </summary>
    /// <param name="spacePublicId">
    /// The public identifier of the new space, or null to disassociate from the current space.
    /// </param>
    /// <returns>A task representing the asynchronous operation.</returns>
    public async Task ChangeToSpaceAsync(Guid? spacePublicId)
    {
        // If IsNullOrEmpty reports false for the argument, this ClientId is associated with that
        // space; otherwise the server is asked to dissociate the client.
        if (!spacePublicId.IsNullOrEmpty())
        {
            await ChangeToSpaceCoreAsync(spacePublicId.Value);
        }
        else
        {
            var deliveryService = await GetDeliveryServiceAsync();
            var request = new RpcEntityDeliveryService.DissociateClientFromSpaceRequest() { ClientId = ClientId };
            await deliveryService.DissociateClientFromSpace(request);
        }
        // Written only after the RPC returns; if association or dissociation throws, spacePublicId
        // keeps its previous value.
        this.spacePublicId = spacePublicId;
    }

    /// <summary>
    /// Core method for associating with a new space asynchronously.
    /// </summary>
    /// <param name="spacePublicId">The public identifier of the space to associate with.</param>
    /// <returns>A task representing the asynchronous operation.</returns>
    private async Task ChangeToSpaceCoreAsync(Guid spacePublicId)
    {
        var deliveryService = await GetDeliveryServiceAsync();
        var request = new RpcEntityDeliveryService.AssociateClientWithSpaceRequest()
        {
            ClientId = ClientId,
            SpacePublicId = spacePublicId
        };
        await deliveryService.AssociateClientWithSpace(request);
    }

    /// <summary>
    /// Changes the current organization asynchronously.
    /// </summary>
    /// <param name="orgPublicId">
    /// The public identifier of the new organization, or null to disassociate from the current organization.
    /// </param>
    /// <returns>A task representing the asynchronous operation.</returns>
    public async Task ChangeToOrgAsync(Guid? orgPublicId)

    {
        if (!orgPublicId.IsNullOrEmpty())
        {
            await ChangeToOrgCoreAsync(orgPublicId.Value);
            this.orgPublicId = orgPublicId;
        }
        else
        {
            try
            {
                var deliveryService = await GetDeliveryServiceAsync();
                var request = new RpcEntityDeliveryService.DissociateClientFromOrgRequest()
                {
                    ClientId = ClientId,
                };
                await deliveryService.DissociateClientFromOrg(request);
            }
            finally
            {
                // Unlike the association path, this write sits in finally, so orgPublicId takes
                // the new value even when DissociateClientFromOrg throws.
                this.orgPublicId = orgPublicId;
            }
        }
    }

    /// <summary>
    /// Core method for associating with a new organization asynchronously.
    /// </summary>
    /// <param name="orgPublicId">The public identifier of the organization to associate with.</param>
    /// <returns>A task representing the asynchronous operation.</returns>
    private async Task ChangeToOrgCoreAsync(Guid orgPublicId)
    {
        var deliveryService = await GetDeliveryServiceAsync();
        var request = new RpcEntityDeliveryService.AssociateClientWithOrgRequest()
        {
            ClientId = ClientId,
            OrgPublicId = orgPublicId,
        };
        await deliveryService.AssociateClientWithOrg(request);
    }

    #endregion

    #region StopListeningWithoutLockingAsync

    /// <summary>
    /// Stops listening for updates without acquiring the semaphore lock asynchronously.
    /// </summary>
    /// <returns>A task representing the asynchronous operation.</returns>
    private async Task StopListeningWithoutLockingAsync()
    {
        // Does nothing when no loop runs; callers must already hold listeningSemaphore.
        if (listeningTask != null)
        {
            log.Debug("Collection service stopping.");
            // Cancelling first lets the loop's token checks and the stream's cancellation end it.
            // The source is swapped before the await below, which rethrows the cancellation when
            // the loop was waiting out a backoff, so a later start never begins cancelled.
            await cancellationTokenSource.CancelAsync().NoSync();
            cancellationTokenSource = new CancellationTokenSource();
            // The loop's own finally can null the field while CancelAsync runs, so the field is
            // read once into a local before awaiting it.
            var stoppingTask = listeningTask;
            if (stoppingTask != null)
            {
                try
                {
                    await stoppingTask.NoSync();
                }
                catch (OperationCanceledException)
                {
                    // The loop ends with a cancellation once the token above is cancelled.
                }
                listeningTask = null;
            }
            log.Debug("Collection service stopped.");
        }
    }

    #endregion

    #region Helpers

    /// <summary>
    /// Retrieves the entity delivery service from the RPC resolver asynchronously.
    /// </summary>
    /// <returns>A task returning an instance of IEntityDeliveryService.</returns>
    private async Task<IEntityDeliveryService> GetDeliveryServiceAsync() => 
        await rpcServiceResolver.ResolveAsync<IEntityDeliveryService>(true).NoSync();

    /// <summary>
    /// Listens for collection update messages indefinitely until the cancellation token is requested.
    /// </summary>
    /// <param name="token">The cancellation token to stop listening.</param>
    /// <returns>A task representing the asynchronous operation.</returns>
    private async Task ListenForUpdatesAsync(CancellationToken token)
    {
        // The service is resolved once per loop, and every reconnect reuses it.
        var deliveryService = await GetDeliveryServiceAsync();
        var callOptions = new CallOptions(cancellationToken: token);
        var backoffCounter = 0;
        var backoffMilliseconds = 0;
        string? logMessage;
        // Each pass opens a new delivery stream; the loop ends only on cancellation or when an
        // authentication failure cannot be resolved.
        while (!token.IsCancellationRequested)
        {
            var hadIncompleteOperation = false;
            try
            {
                var deliveryStream = deliveryService.ReceiveDeliveries(new() { ClientId = ClientId }, callOptions);
                backoffMilliseconds = 0;
                await foreach (var container in deliveryStream.WithCancellation(token))
                {
                    hadIncompleteOperation = false;
                    try
                    {
                        var ex = container.CollectionChangedMessage is null ? new InvalidDataException("A delivery carried no message.") : null;
                        if (ex != null)
                        {
                            // A delivery without a message is logged and skipped; it
                            // leaves the error marker alone and does not end the stream.
                            log.Warn("Exception from delivery service container", ex);
                        }
                        else
                        {
                            // A good message clears any error marker left by an earlier failed
                            // item in the same stream.
                            backoffMilliseconds = 0;
                            // The flag is true only while HandleCollectionChangedMessage runs. If
                            // that call throws, the flag stays true, and the outer catch then does
                            // not log a stream failure that follows before the next item.
                            hadIncompleteOperation = true;
                            HandleCollectionChangedMessage(container.CollectionChangedMessage);
                            hadIncompleteOperation = false;
                        }
                    }
                    catch (RpcException ex)
                    {
                        if (ex.StatusCode == StatusCode.OK)
                        {
                            log.Info("Collection service stopped.");
                        }
                        else
                        {
                            // backoffMilliseconds only marks that an error happened: it goes 1000,
                            // 2000, 4000 and so on, and the finally block only tests it against
                            // zero. The wait itself comes from backoffCounter.
                            backoffMilliseconds = System.Math.Max(backoffMilliseconds * 2, 1000);
                            LogWithoutSpamming("Collection service error.", ex);
                        }
                    }
                    catch (Exception ex)
                    {
                        backoffMilliseconds = System.Math.Max(backoffMilliseconds * 2, 1000);
                        LogWithoutSpamming("Collection service error.", ex);
                    }
                }
            }
            catch (RpcException ex)
            {
                // A stream failure with status OK counts as a normal stop and leaves the marker
                // unchanged, so the stream is reopened without delay unless an earlier item
                // failed.
                if (ex.Status.StatusCode == StatusCode.OK)
                {
                    log.Info("Collection service stopped.");
                }
                else if (ex.Status.StatusCode == StatusCode.Unauthenticated)
                {
                    // True means tokens were refreshed and the stream is reopened; false ends the
                    // loop through break, after which listeningTask is cleared. Both continue and
                    // break still run the finally block.
                    var handled = await HandleAuthenticationError();
                    if (handled)
                    {
                        continue;
                    }
                    else
                    {
                        break;
                    }
                }
                else
                {
                    backoffMilliseconds = System.Math.Max(backoffMilliseconds * 2, 1000);
                    log.Warn("Collection service error.", ex);
                    log.Warn("Collection service stopped.");
                }
            }
            catch (Exception ex)
            {
                backoffMilliseconds = System.Math.Max(backoffMilliseconds * 2, 1000);

                if (!hadIncompleteOperation)
                {
                    logMessage = "Collection service error.";
                    LogWithoutSpamming(logMessage, ex);
                }
            }
            finally
            {
                // Runs after every round. With no error marker, a stream that simply ended is
                // reopened at once. Otherwise backoffCounter rises by one second per failed round
                // and is never reset here. Task.Delay observes token, so a stop ends the wait
                // early with a cancellation exception.
                if (backoffMilliseconds > 0)
                {
                    if (backoffCounter < backoffSecondsMax)
                    {
                        backoffCounter += backoffSecondsIncrement;
                        await Task.Delay(backoffCounter * 1000, token).NoSync();
                    }
                    else
                    {
                        await Task.Delay(backoffSecondsMax * 1000, token).NoSync();
                    }
                }
            }
        }
    }

    /// <summary>
    /// Handles authentication errors by refreshing tokens.
    /// </summary>
    /// <returns>
    /// A task returning a bool indicating whether to retry the operation.
    /// </returns>
    private async Task<bool> HandleAuthenticationError()
    {
        try
        {
            var requestSignIn = false;
            // A refresh is attempted only when the refresher reports that it has what it needs;
            // otherwise the user is asked to sign in.
            if (tokenRefresher.HasInformationRequiredToRefreshTokens())
            {
                try
                {
                    await tokenRefresher.RefreshTokensAsync();
                    // Only a successful refresh returns true, which makes the listen loop reopen
                    // the stream.
                    return true;
                }
                catch (RpcException ex) when (ex.StatusCode == StatusCode.Unauthenticated)
                {
                    // If the refresh itself is rejected as Unauthenticated, control falls through
                    // to the sign-in request.
                    requestSignIn = true;
                }
                catch (Exception ex)
                {
                    log.Warn("An unknown error occurred while refreshing tokens.", ex);
                    // Other refresh errors give up without asking for sign-in, and the listen loop
                    // ends.
                    return false;
                }
            }
            else
            {
                requestSignIn = true;
            }
            if (requestSignIn)
            {
                // Resolves IMessenger directly rather than through the lazy field; the method
                // still returns false afterwards, so listening ends.
                await Dependency.Resolve<IMessenger>().PublishAsync<ShowSignInDialogMessage>(new());
            }
            return false;
        }
        catch (Exception ex)
        {
            // Covers failures of the availability check and of publishing the sign-in message;
            // these also end the listen loop.
            log.Warn("Exception raised while refreshing tokens.", ex);
            return false;
        }
    }

    /// <summary>
    /// Logs a message without spamming the log by ensuring that duplicate messages are not logged repeatedly.
    /// </summary>
    /// <param name="message">The message to log.</param>
    /// <param name="ex">The exception associated with the message, if any.</param>
    internal void LogWithoutSpamming(string message, Exception? ex)
    {
        // Only a repeat of the previous message is suppressed. Every caller in this class passes
        // the same error text, and the Warn and Info calls elsewhere do not update lastLogMessage,
        // so after the first error, later ones go unlogged here for the life of the instance.
        if (message != lastLogMessage)
        {
            lastLogMessage = message;
            log.Info(message + " (there may be more of this same message)", ex);
        }
    }

    /// <summary>
    /// Handles a CollectionChangedMessage by scheduling the update on a synchronization context.
    /// </summary>
    /// <param name="message">The collection update message.</param>
    private void HandleCollectionChangedMessage(CollectionChangedMessage message)
    {
        // Returns at once, so the stream reader never waits for the UI; the work moves to the
        // thread pool and is then posted to the synchronization context, where the collections are
        // changed.
        safeExecutor.Value.RunOnThreadPool(() =>
        {
            synchronizationContext.Value.Post(() =>
            {
                // A null result, which comes from an unknown collection name, publishes nothing.
                var changedEvents = UpdateCollections(message);
                if (changedEvents != null)
                {
                    // Now the change events have been acted upon, so we can publish the events.
                    changedMessagePublisher.PublishOnThreadPool(changedEvents, messenger.Value);
                }
            });
        }, log);
    }

    /// <summary>
    /// Updates the collections based on the incoming message and returns a changed event.
    /// </summary>
    /// <param name="message">The collection update message.</param>
    /// <returns>
    /// An instance of <see cref="ICollectionChangedEvent"/> representing the changed event,
    /// or null if no changes were processed.
    /// </returns>
    /// <exception cref="ArgumentException">
    /// Thrown if the message does not contain any recognized collection message.
    /// </exception>
    private ICollectionChangedEvent? UpdateCollections(CollectionChangedMessage message)
    {
        // Messages for unregistered names are dropped with an Info log rather than failing the
        // stream.
        if (!collections.TryGetValue(message.CollectionName, out var collection))
        {
            log.Info($"Unable to locate the collection named '{message.CollectionName}'.");
            return null;
        }

        // The payloads are tested in this fixed order, and the first non-null one is applied and
        // converted; any other payloads in the same message are ignored.
        if (message.AddItemsMessage is AddItemsMessage addItemsMessage)
        {
            collection.AddItems(addItemsMessage);
            return messageConverter.ConvertToChangedEvent(addItemsMessage, message.CollectionName);
        }

        if (message.RemoveItemsMessage is RemoveItemsMessage removeItemsMessage)
        {
            collection.RemoveItems(removeItemsMessage);
            return messageConverter.ConvertToChangedEvent(removeItemsMessage, message.CollectionName);
        }

        if (message.RemoveRangeMessage is RemoveRangeMessage removeRangeMessage)
        {
            collection.RemoveRange(removeRangeMessage);
            return messageConverter.ConvertToChangedEvent(removeRangeMessage, message.CollectionName);
        }

        if (message.ResetItemsMessage is ResetItemsMessage resetItemsMessage)
        {
            collection.ResetItems(resetItemsMessage);
            return messageConverter.ConvertToChangedEvent(resetItemsMessage, message.CollectionName);
        }

        if (message.ReplaceItemsMessage is ReplaceItemsMessage replaceItemsMessage)
        {
            collection.ReplaceItems(replaceItemsMessage);
            return messageConverter.ConvertToChangedEvent(replaceItemsMessage, message.CollectionName);
        }

        if (message.MoveItemsMessage is MoveItemsMessage moveItemsMessage)
        {
            collection.MoveItems(moveItemsMessage);
            return messageConverter.ConvertToChangedEvent(moveItemsMessage, message.CollectionName);
        }

        if (message.AddOrReplaceEntitiesMessage is AddOrReplaceEntitiesMessage addOrReplaceEntitiesMessage)
        {
            collection.AddOrReplaceEntities(addOrReplaceEntitiesMessage);
            return messageConverter.ConvertToChangedEvent(addOrReplaceEntitiesMessage, message.CollectionName);
        }

        // Reached only when every payload is null; it is thrown on the synchronization context,
        // outside the listen loop's try blocks.
        throw new ArgumentException("Unable to find a non-null collection message in message.");
    }

    #endregion
}
