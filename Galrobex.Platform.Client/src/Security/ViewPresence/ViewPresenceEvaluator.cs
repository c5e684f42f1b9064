/*
 * Answers whether a view model's screen may be shown. It finds the view model's evaluator in the
 * presence collection and hands it a dictionary of permission messages keyed by entity Public Id.
 * That dictionary is built from the shared "Permissions" collection when EnsureInitialized finds
 * its gate open. If the dictionary was never built, every view is denied. A view model type with
 * no registered evaluator is allowed.
 */
using System.Collections.ObjectModel;
namespace Galrobex.Platform.Security.ViewPresence;


using Galrobex.Platform.ComponentModel;
using Galrobex.Platform.EntityModel.DeliveryModel;
using Galrobex.Platform.Security.PermissionsModel;
using Galrobex.Platform.Security.PermissionsModel.CollectionMessages;
using Galrobex.Shell.Collections;
using Galrobex.Threading;
#nullable disable warnings
/// <summary>
/// The presence evaluator for the platform UI
/// </summary>
internal class ViewPresenceEvaluator
    : ServiceBase, IViewPresenceEvaluator
{
    /// <summary>
    /// Instanciate an object of type <see cref="ViewPresenceEvaluator"/>.
    /// </summary>
    public ViewPresenceEvaluator()
    {
       InitializedRaiser.Event += this.InitializedRaiser_Event;
    }

    private Task InitializedRaiser_Event(object sender, EventArgs e)
    {
    try
    {
    	// Unsubscribes first so the handler runs only once, even if the event is raised again.
    	this.InitializedRaiser.Event -= this.InitializedRaiser_Event;
        this.Populate();
    }
    catch (Exception ex)
    {
        // Errors are returned to the raiser as a faulted task instead of being thrown.
        return Task.FromException(ex);
    }
    
    	return Task.CompletedTask;
    }

    /// <summary>
    /// Populate the view presence evaluator
    /// </summary>
    private void Populate()
    { 
    }

    private ICollectionService collectionService;
    private readonly OneTimeGate initializedGate = new();

    private ReadOnlyObservableCollection<PermissionMessage> permissionMessages;

    private SyncDictionary<Guid, PermissionMessage> syncDictionary;

#nullable restore warnings

    /// <summary>
    /// Resolves the permissions collection and builds the dictionary of permissions by entity, if the gate is open.
    /// </summary>
    private void EnsureInitialized()
    {
        // Nothing is resolved or built unless the gate reports open.
        if (!this.initializedGate.IsOpen())
        {
            return;
        }

        collectionService = Calcium.Dependency.Resolve<ICollectionService>();
        permissionMessages = this.collectionService.GetReadOnlyCollection<Guid, PermissionMessage>("Permissions");
        // Initialize the mapping of Entity to list of permissions.
        syncDictionary = new SyncDictionary<Guid, PermissionMessage>(permissionMessages, pm=>pm.EntityPublicId);
    }

    /// <inheritdoc/>
    public async Task<bool> IsViewAllowedAsync(Type viewModelType)
    {
        EnsureInitialized();

        // Without the permission dictionary no evaluator can run, so the view is denied.
        if (syncDictionary is null)
        {
            Log.Warn("syncDictionary is null. Was Populate() called? Returning false from ViewAllowedToBeShown");
            return false;
        }

        // Types with no evaluator fall through to true, so only views with a registered evaluator
        // can be hidden.
        return Calcium.Dependency.Resolve<IPresenceCollection>()
            .GetEvaluators().TryGetValue(viewModelType, out var presenceEvaluator) ?
                await presenceEvaluator.IsPresentAsync(syncDictionary).NoSync()
                : true;
    }
}
