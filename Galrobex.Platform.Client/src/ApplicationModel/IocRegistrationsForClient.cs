/*
 * Maps the HTTP response retriever and connectivity service interfaces to their concrete client
 * implementations. Each instance builds its own fresh dictionary of these pairs.
 */
using Galrobex.Platform.Net.Http;
using Galrobex.Platform.ServerConnectivity;
using Galrobex.Platform.ServerConnectivity.Implementation;
using Galrobex.Shell.SourceGeneration;

namespace Galrobex.Platform.ApplicationModel;

public class IocRegistrationsForClient
{
    /// <summary>
    /// Matches this class's own fully qualified name.
    /// </summary>
    internal const string CollectionFullName = "Galrobex.Platform.ApplicationModel.IocRegistrationsForClient";

    public IocRegistrationsForClient()
        => Associations = new Dictionary<Type, TypeRegistration<Type>>
        {
            { typeof(IHttpResponseRetriever), new(typeof(HttpResponseRetriever), true) },
            { typeof(IConnectivityService), new(typeof(ConnectivityService), true) },
        };

    public IDictionary<Type, TypeRegistration<Type>> Associations { get; }
}
