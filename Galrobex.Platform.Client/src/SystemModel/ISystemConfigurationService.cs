/*
 * Provides the system identifier and setup-complete state, and can reload system information;
 * resolved as one shared SystemConfigurationService.
 */
using Calcium.InversionOfControl;

namespace Galrobex.Platform.SystemModel;

[DefaultType(typeof(SystemConfigurationService), Singleton = true)]
interface ISystemConfigurationService
{
    Task<ISystemIdentifier> GetSystemIdentifierAsync();
    Task<bool> IsSetupCompleteAsync(bool forceRefresh);
    Task RefreshSystemInformationAsync();
}
