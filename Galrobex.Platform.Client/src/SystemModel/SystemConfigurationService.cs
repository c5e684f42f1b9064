/*
 * Keeps the server's system information response and an identifier derived from it, both fetched
 * through the anonymous user RPC service. Changing the server URL setting clears the identifier,
 * and a stale event fetches and registers a new one. Setup status comes from the cached response
 * unless a refresh is forced.
 */
using Calcium.Concurrency;
using Calcium.Logging;
using Calcium.Messaging;
using Calcium.SettingsModel;
using Galrobex.Platform.AnonymousUserModel;
using Galrobex.Platform.ApplicationModel;
using Galrobex.Platform.ComponentModel;
using Galrobex.Platform.RpcServices;
using Galrobex.Platform.Services;
using Galrobex.Shell.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using RpcAnonymousUserService = Galrobex.Platform.AnonymousUserModel.RpcAnonymousUserService;
using Galrobex.Platform.SettingsModel;

namespace Galrobex.Platform.SystemModel;

/// <remarks>
/// Retrieves the system information and caches it so that questions about the system can be answered
/// without having to call the server each time. The information is loaded lazily because the server
/// can only be queried once it is connected.
/// </remarks>
internal class SystemConfigurationService : ServiceBase,
    ISystemConfigurationService,
    IMessageSubscriber<SystemIdentifierStaleEvent>,
    IMessageSubscriber<SettingChangeEventArgs>
{
    private ISystemIdentifier? systemIdentifier;
    private RpcAnonymousUserService.GetSystemInformationResponse? systemInformationResponse;

    public SystemConfigurationService()
    {
        // Hears of a stale identifier and of a new server address.
        Messenger.Subscribe(this);
    }

    /// <summary>
    /// Fetches a new identifier and registers it as the ISystemIdentifier dependency; a fetch error
    /// propagates out of this handler.
    /// </summary>
    async Task IMessageSubscriber<SystemIdentifierStaleEvent>.ReceiveMessageAsync(SystemIdentifierStaleEvent message)
    {
        await systemIdentifierLock.WaitAsync();
        try
        {
            systemIdentifier = await GetFreshIdentifierAsync().NoSync();
            Dependency.Register<ISystemIdentifier>(systemIdentifier!);
        }
        finally
        {
            systemIdentifierLock.Release();
        }
    }

    [MemberNotNull(nameof(systemInformationResponse))]
    public async Task RefreshSystemInformationAsync()
    {
        var resolver = await Dependency.Resolve<IRpcServiceResolver>().ResolveAsync<IAnonymousUserService>(false).NoSync();
        Guid systemPublicId = Dependency.Resolve<IInstallationService>().InstallationPublicId;
        var request = new RpcAnonymousUserService.GetSystemInformationRequest
        {
            ClientId = systemPublicId,
            InstallationPublicId = systemPublicId
        };
        systemInformationResponse = await resolver.GetSystemInformation(request).NoSync();
        if (systemInformationResponse == null) { throw new InvalidOperationException($"{nameof(systemInformationResponse)} should not be null."); }
    }

    /// <summary>
    /// Keeps identifier fetches from running at the same time as the clearing on a server URL
    /// change.
    /// </summary>
    private readonly SemaphoreSlim systemIdentifierLock = new(1, 1);

    private async Task<ISystemIdentifier?> GetFreshIdentifierAsync()
    {
        await RefreshSystemInformationAsync();
        return new SystemIdentifier() { PublicId = systemInformationResponse.EntityPublicId };
    }

    async Task<ISystemIdentifier?> ISystemConfigurationService.GetSystemIdentifierAsync()
    {
        if (systemIdentifier == null)
        {
            await systemIdentifierLock.WaitAsync();
            try
            {
                systemIdentifier = await GetFreshIdentifierAsync().NoSync();
            }
            finally
            {
                systemIdentifierLock.Release();
            }
        }

        return systemIdentifier;
    }

    /// <summary>
    /// Calls the server only when nothing is cached or forceRefresh is true; setup counts as
    /// complete only when SetupStagesRemaining is None.
    /// </summary>
    public async Task<bool> IsSetupCompleteAsync(bool forceRefresh)
    {
        if (systemInformationResponse == null || forceRefresh)
        {
            await RefreshSystemInformationAsync();
        }

        return systemInformationResponse.SetupStagesRemaining == SetupStagesRemaining.None;
    }

    async Task IMessageSubscriber<SettingChangeEventArgs>.ReceiveMessageAsync(SettingChangeEventArgs message)
    {
        // Only a ServerUrl change is acted on; other settings are ignored.
        if (message.SettingName == nameof(ClientSettings.CommonSettingsInternal.ServerUrl))
        {
            // Drop the current identifier and fetch a fresh one async.
            await systemIdentifierLock.WaitAsync();
            try
            {
                systemIdentifier = null;
            }
            finally
            {
                systemIdentifierLock.Release();
            }
            // The background fetch replaces systemInformationResponse, but its identifier is not
            // stored, so systemIdentifier stays null until GetSystemIdentifierAsync fetches again.
            Dependency.Resolve<ISafeExecutor>().RunOnThreadPool(GetFreshIdentifierAsync);
        }
    }
}
