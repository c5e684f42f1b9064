/*
 * Keeps the known connectors keyed by id and exposes them read-only. Adding and removing happen
 * under one lock, and a connector whose id is already present is refused. When the service's
 * initialized event fires, a default web connector is added.
 */
using System.Collections.ObjectModel;
using Calcium;
using Galrobex.Platform.Collections;
using Galrobex.Platform.ComponentModel;
using Galrobex.Platform.Inferencing.ConnectorModel.Connectors;

namespace Galrobex.Platform.Inferencing.ConnectorModel;

internal class ConnectorManager : ServiceBase
{
    private readonly ObservableCollectionWithFastLookup<Guid, ConnectorBase> connectors = new(x => x.Id);
    private readonly object collectionLock = new();

    public ConnectorManager()
    {
        // Wraps the same collection, so callers see adds and removes but cannot change the
        // collection themselves.
        Models = new ReadOnlyObservableCollection<ConnectorBase>(connectors);

        InitializedRaiser.Event += async (_, _) => await LoadAsync();
    }

    public ReadOnlyObservableCollection<ConnectorBase> Models { get; }

    public bool AddConnector(ConnectorBase connector)
    {
        lock (collectionLock)
        {
            // The check and the add share the lock, so two threads adding the same id cannot both
            // succeed.
            if (connectors.GetByKey(connector.Id) is not null)
            {
                return false;
            }

            connectors.Add(connector);
        }

        return true;
    }

    public bool RemoveEndpoint(Guid endpointId)
    {
        lock (collectionLock)
        {
            return connectors.RemoveByKey(endpointId);
        }
    }

    private Task LoadAsync()
    {
        AddConnector(new WebConnector { Name = "OpenAI", Url = "https://api.openai.com/v1", IconCode = "!To be determined!" });
        return Task.CompletedTask;
    }
}
