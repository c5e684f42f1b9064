/*
 * Maps each service contract interface to a constructor for its concrete client, so callers get a
 * typed client bound to the call invoker they pass in. Both Create overloads read the same fixed
 * table: the generic one casts the result, while the Type-based one returns it as object. A new
 * client is built on every call, and nothing is cached. An interface with no entry throws
 * InvalidOperationException instead of returning null.
 */
using Grpc.Core;
using Galrobex.Platform.RpcServices;

namespace Galrobex.Platform.RpcModel;

public class ServiceClientFactory
{
    /// <summary>
    /// Lookup uses the exact interface type, so a derived or base interface finds nothing. The 16
    /// is only the starting capacity, and the dictionary grows to hold all 24 entries.
    /// </summary>
    private readonly Dictionary<Type, Func<CallInvoker, object>> factories = new(16)
    {
        {typeof(IAgentService), invoker => new AgentServiceClient(invoker)},
        {typeof(IAnonymousUserService), invoker => new AnonymousUserServiceClient(invoker)},
        {typeof(IDevelopmentService), invoker => new DevelopmentServiceClient(invoker)},
        {typeof(IEntityDeliveryService), invoker => new EntityDeliveryServiceClient(invoker)},
        {typeof(IEventWorkflowsService), invoker => new EventWorkflowsServiceClient(invoker)},
        {typeof(IFileAccessService), invoker => new FileAccessServiceClient(invoker)},
        {typeof(IInferencingService), invoker => new InferencingServiceClient(invoker)},
        {typeof(IModelService), invoker => new ModelServiceClient(invoker)},
        {typeof(INotificationManagementService), invoker => new NotificationManagementServiceClient(invoker)},
        {typeof(IOrganizationService), invoker => new OrganizationServiceClient(invoker)},
        {typeof(IOperationsService), invoker => new OperationsServiceClient(invoker)},
        {typeof(IOperationsManagementService), invoker => new OperationsManagementServiceClient(invoker)},
        {typeof(IPluginService), invoker => new PluginServiceClient(invoker)},
        {typeof(IRegisteredEventsService), invoker => new RegisteredEventsServiceClient(invoker)},
        {typeof(IRegisteredUserService), invoker => new RegisteredUserServiceClient(invoker)},
        {typeof(IScheduleService), invoker => new ScheduleServiceClient(invoker)},
        {typeof(ISecretsService), invoker => new SecretsServiceClient(invoker)},
        {typeof(IStorageService), invoker => new StorageServiceClient(invoker)},
        {typeof(ISystemAdministrationService), invoker => new SystemAdministrationServiceClient(invoker)},
        {typeof(ITaskService), invoker => new TaskServiceClient(invoker)},
        {typeof(ITeamService), invoker => new TeamServiceClient(invoker)},
        {typeof(IToolsManagementService), invoker => new ToolsManagementServiceClient(invoker)},
        {typeof(IToolProviderService), invoker => new ToolProviderServiceClient(invoker)},
        {typeof(IToolsRegistrationService), invoker => new ToolsRegistrationServiceClient(invoker)}
    };

    public TInterface Create<TInterface>(CallInvoker invoker) where TInterface : class
    {
        var requestedType = typeof(TInterface);
        if (factories.TryGetValue(requestedType, out var factory))
        {
            // The cast holds because each entry's client is built for its key interface; an entry
            // pointing at the wrong client would throw InvalidCastException here.
            return (TInterface)factory(invoker);
        }

        throw new InvalidOperationException($"No client factory registered for {requestedType.FullName}");
    }

    /// <summary>
    /// For callers that only hold the interface as a runtime Type; the caller must cast the
    /// returned object itself.
    /// </summary>
    public object Create(Type serviceInterfaceType, CallInvoker invoker)
    {
        // A null type makes TryGetValue throw ArgumentNullException before the registration check.
        if (factories.TryGetValue(serviceInterfaceType, out var factory))
        {
            return factory(invoker);
        }

        throw new InvalidOperationException($"No client factory registered for {serviceInterfaceType.FullName}");
    }
}
