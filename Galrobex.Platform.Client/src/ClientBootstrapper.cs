/*
 * Prepares the client's services at startup in one pass of RunAsync. It copies deployment flags to
 * the shell, sets the supported and preferred UI languages, then registers update, sign-in, RPC,
 * registration and resource services in the dependency container. Services that need async setup
 * are collected in initializationList, mostly via DR, and all their InitAsync calls run together
 * at the end. The shell's string parser must already be registered by the time RunAsync reaches
 * the converter step.
 */
using Grpc.Net.Client;
using Calcium;
using Calcium.ComponentModel;
using Calcium.Logging;
using Galrobex.Platform.ClientVersioning;
using Galrobex.Platform.EntityModel.DeliveryModel;
using Galrobex.Platform.IdentityManagement;
using Galrobex.Platform.IdentityManagement.Authentication;
using Galrobex.Platform.IdentityManagement.Registration;
using Galrobex.Platform.Localizability;
using Galrobex.Platform.Logging;
using Galrobex.Platform.RpcModel;
using ApplicationModel = Galrobex.Platform.ApplicationModel;
using Galrobex.Shell;
using Galrobex.Shell.Localizability;
using Calcium.Services;
using Galrobex.Platform.SettingsModel;

namespace Galrobex.Platform
{
    internal class ClientBootstrapper
    {
        #region Construct

        #endregion

        #region Fields

        /// <summary>
        /// Filled during RunAsync and drained at its end; every entry must implement
        /// ISupportInitialization.
        /// </summary>
        private List<ISupportInitialization> initializationList = new();
        private AuthenticationService authenticationService = null!;

        #endregion

        #region Methods

        #region Init

        internal async Task RunAsync()
        {
            ILog log = Dependency.Resolve<ILog>();
            log.Info($"Client bootstrapper running. Application version: {GalrobexVersionData.Instance.SemanticVersion}, Debug: {DeploymentConfig.DebugBuild}");
            DeploymentConfig deploymentConfig = DeploymentConfig.Instance;
            DeploymentConfigForShell.DebugBreakEnabled = deploymentConfig.DebugBreakEnabled;
            // Error dialogs are enabled only outside demo mode.
            DeploymentConfigForShell.DebugErrorDialogEnabled = !deploymentConfig.DemoMode;

            Dependency.Register(new TrimmingExclusions());

            // Starting from an empty list means a second RunAsync call does not initialize earlier
            // entries again.
            this.initializationList = new();

            // Register IOC items
            ApplicationModel.IRegisteredServicesCollection registeredServicesCollection = Dependency.Resolve<ApplicationModel.IRegisteredServicesCollection>();
            this.initializationList.Add(registeredServicesCollection);

            // Set current culture and update after settings are loaded.
            ISupportedCultures supportedCultures = Dependency.Resolve<ISupportedCultures>();
            supportedCultures.Clear();
            supportedCultures.AddSupportedCultures([ "en", "cs", "de", "fr", "it" ]);

            ClientSettings clientSettings = ClientSettings.Instance;
            // Settings must finish loading before the preferred language can be read.
            await clientSettings.InitAsync();
            string? preferredLanguage = clientSettings.LocalizationSettings.PreferredLanguage;

            System.Threading.Thread thread = System.Threading.Thread.CurrentThread;
            // The culture changes only when a non-blank language is set and differs from the
            // current one. The result of TrySetUICulture is discarded, so startup goes on whatever
            // it returns.
            if (!string.IsNullOrWhiteSpace(preferredLanguage) && thread.CurrentUICulture.Name != preferredLanguage)
            {
                _ = UICultureUtility.TrySetUICulture(preferredLanguage);
            }

            // The update service is skipped at design time.
            if (!UIEnvironment.DesignTime)
            {
                _ = DR<IAppUpdateService>(new AppUpdateService(new MSLogAdapter(log)));
            }

            // The field must be set here, before the RPC resolver factory below captures it. The
            // same instance serves as IAuthenticationService and IAuthorizationTokenRefresher, but
            // it is queued for initialization only once.
            this.authenticationService = new AuthenticationService(new TokenStorage());
            _ = DR<IAuthenticationService>(this.authenticationService);
            _ = Dependency.Register<IAuthorizationTokenRefresher>(this.authenticationService);

            // Registered as a factory with singleton set, so the resolver is built from this
            // lambda, which uses the authentication service set above.
            Dependency.Register<IRpcServiceResolver>(() => new RpcServiceResolver(this.authenticationService), singleton: true);
            // The controller is taken from the container and registered again as an instance, so
            // it also joins initializationList.
            _ = DR<CollectionServiceController>(Dependency.Resolve<CollectionServiceController>());
            _ = DR<IUserRegistrationService>(new UserRegistrationService());
            Dependency.Register<IResourceResolver>(() => new CurrentCultureResourceResolver(
                (typeof(ClientResources), ClientResources.ResourceManager),
                (typeof(SharedResources), SharedResources.ResourceManager)
            ), singleton: true);


            // Stops startup when ShellBootstrapper has not yet registered IStringParserService,
            // because the converters below need it.
            if (!Dependency.IsRegistered<IStringParserService>())
            {
                throw new InvalidOperationException($"{nameof(ShellBootstrapper)} has not registered the IStringParser yet. Investigate.");
            }

            IStringParserService stringParserService = Dependency.Resolve<IStringParserService>();
            stringParserService.RegisterConverter("resx", new ResxPathParserConverter());
            stringParserService.RegisterConverter(nameof(ClientResources), new LocalizableResourcesConverterForClient());
            stringParserService.RegisterConverter(nameof(SharedResources), new LocalizableResourcesConverterShared());

            ApplicationModel.IocRegistrationsForClient iocRegistrationsForClient = new();
            // Registers every type pair from the client's generated association table.
            RegisterTypes(iocRegistrationsForClient.Associations);


            List<Task> initializationTasks = [];
            // Init remaining services
            foreach (ISupportInitialization item in this.initializationList)
            {
                Task initTask = item.InitAsync();
                initializationTasks.Add(initTask);
            }
            // All InitAsync calls start in list order but run concurrently, so no service may rely
            // on another finishing first. If any task fails, awaiting WhenAll throws.
            await Task.WhenAll(initializationTasks);
        }


        /// <summary>
        /// Registers item as T and queues it for initialization. An item that is not a T, or not an
        /// ISupportInitialization, throws InvalidCastException at the cast.
        /// </summary>
        private T DR<T>(object item)
        {
            Dependency.Register<T>((T)item);
            this.initializationList.Add((ISupportInitialization)item);
            return (T)item;
        }

        #endregion

        #region Helpers

        internal static void RegisterTypes(IDictionary<Type, Galrobex.Shell.SourceGeneration.TypeRegistration<Type>> associations)
        {
            // Each key is registered against its implementation type with the singleton flag
            // carried in its TypeRegistration.
            foreach (KeyValuePair<Type, Galrobex.Shell.SourceGeneration.TypeRegistration<Type>> kvp in associations)
            {
                var assoc = kvp.Value;
                _ = Dependency.Register(kvp.Key, assoc.Implementation, assoc.Singleton);
            }
        }

        #endregion

        #endregion
    }
}
