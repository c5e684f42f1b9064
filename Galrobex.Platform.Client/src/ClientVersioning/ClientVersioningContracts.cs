/*
 * Checking the server's version and the client updates that the server offers.
 */
using Calcium.InversionOfControl;
using Velopack;

namespace Galrobex.Platform.ClientVersioning;

public interface IAppUpdateService
{
    Task<UpdateInfo?> CheckForUpdatesAsync(SemanticVersionDto serverSemanticVersion, CancellationToken token);

    Task DownloadUpdateAsync(UpdateInfo updateInfo, Action<int> progressPercentMonitor, CancellationToken token);

    void ApplyUpdatesAndRestart(UpdateInfo updateInfo);
}

[DefaultType(typeof(ServerVersionResolver), Singleton = true)]
public interface IServerVersionResolver
{
    Task<SemanticVersionDto> GetServerVersionAsync(Uri serverUri, CancellationToken token);
}
