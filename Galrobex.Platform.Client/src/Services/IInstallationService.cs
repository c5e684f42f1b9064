/*
 * Exposes read-only facts about the local installation, such as first run and identity, resolved
 * as one shared InstallationService.
 */
using Calcium.InversionOfControl;

namespace Galrobex.Platform.Services;

[DefaultType(typeof(ApplicationModel.InstallationModel.InstallationService), Singleton=true)]
interface IInstallationService
{
    bool FirstRun { get; }
    DateTime InstalledOnUtc { get; }
    Guid InstallationPublicId { get; }
}
