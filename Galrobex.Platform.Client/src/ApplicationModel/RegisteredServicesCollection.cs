/*
 * Holds three services: the installation service, the view presence evaluator and the system
 * configuration service. They are exposed three ways: typed internal properties, a read-only
 * dictionary keyed by interface type, and an indexed, enumerable list. InitAsync initializes every
 * held service that implements ISupportInitialization.
 */
using System.Collections;
using System.Collections.ObjectModel;
using Calcium.ComponentModel;
using Galrobex.Platform.Security.ViewPresence;
using Galrobex.Platform.Services;
using Galrobex.Platform.SystemModel;

namespace Galrobex.Platform.ApplicationModel;

public class RegisteredServicesCollection : IRegisteredServicesCollection
{
    private readonly IReadOnlyList<object> itemList;

    public async Task InitAsync(CancellationToken token = default)
    {
        var services = itemList.OfType<ISupportInitialization>();
        // Services are awaited one at a time, so if one throws, the remaining ones are not
        // initialized.
        foreach (var service in services)
            await service.InitAsync(token);
    }

    internal RegisteredServicesCollection(
        IInstallationService iInstallationService,
        IViewPresenceEvaluator iViewPresenceEvaluator,
        ISystemConfigurationService iSystemConfigurationService)
    {
        IInstallationService = iInstallationService;
        IViewPresenceEvaluator = iViewPresenceEvaluator;
        ISystemConfigurationService = iSystemConfigurationService;
        ItemDictionary = new ReadOnlyDictionary<Type, object>(new Dictionary<Type, object>
        {
            { typeof(IInstallationService), iInstallationService },
            { typeof(IViewPresenceEvaluator), iViewPresenceEvaluator },
            { typeof(ISystemConfigurationService), iSystemConfigurationService },
        });

        // A snapshot of the dictionary's values, so the indexer and enumeration follow the
        // dictionary's enumeration order.
        itemList = ItemDictionary.Values.ToList().AsReadOnly();
    }

    // Registered services
    internal IInstallationService IInstallationService { get; }
    internal IViewPresenceEvaluator IViewPresenceEvaluator { get; }
    internal ISystemConfigurationService ISystemConfigurationService { get; }

    /// <summary>
    /// A read-only view, so entries cannot be added or replaced after construction.
    /// </summary>
    public ReadOnlyDictionary<Type, object> ItemDictionary { get; }

    public object this[int index] => itemList[index];
    public int Count => itemList.Count;

    public IEnumerator<object> GetEnumerator() => itemList.GetEnumerator();
    IEnumerator IEnumerable.GetEnumerator() => itemList.GetEnumerator();
}
