/*
 * Runs the client's self-update through Velopack against a server that chooses the release.
 * CheckForUpdatesAsync, DownloadUpdateAsync and ApplyUpdatesAndRestart each build a fresh
 * UpdateManager over a ServerCuratedSource. The caller must therefore pass the UpdateInfo returned
 * by the check into the two later calls. ServerCuratedSource asks the server's decision endpoint
 * for one full release and records that release's download URL in a static cache. A later source
 * instance reads that cache when Velopack asks it to download the asset, and the package is
 * streamed to disk with percentage progress.
 */
using System.Net.Http.Json;
using Calcium;
using Calcium.Logging;
using Calcium.Services;
using Microsoft.Extensions.Logging;
using NuGet.Versioning;
using Galrobex.Platform;
using Galrobex.Platform.ComponentModel;
using Galrobex.Platform.SettingsModel;
using Velopack;
using Velopack.Locators;
using Velopack.Logging;

namespace Galrobex.Platform.ClientVersioning;

internal class AppUpdateService : ServiceBase, IAppUpdateService
{
    private readonly ILogger logger;
    private readonly Lazy<IDialogService> dialogService = new(() => Dependency.Resolve<IDialogService>());

    public AppUpdateService(ILogger logger)
    {
        this.logger = AssertArg.IsNotDefault(logger);
        InitializedRaiser.Event += async (_, _) => await LoadAsync();
    }

    #region helpers

    /// <summary>
    /// Builds a new manager on every call from the configured server URL. It throws
    /// InvalidOperationException when ServerUrl is null, so no update call can proceed without one.
    /// </summary>
    private UpdateManager GetUpdateManager()
        => new(new ServerCuratedSource(new Uri(ClientSettings.Instance.CommonSettings.ServerUrl
            ?? throw new InvalidOperationException($"{nameof(ClientSettings)}.{nameof(ClientSettings.Instance)}.{nameof(ClientSettings.Instance.CommonSettings)}.{nameof(ClientSettings.Instance.CommonSettings.ServerUrl)} cannot be null."))));

    /// <summary>
    /// Checks the server for an update and returns an <see cref="UpdateInfo"/> if the server indicates one is available, 
    /// or <see langword="null"/> if no update is available.
    /// </summary>
    public async Task<UpdateInfo?> CheckForUpdatesAsync(SemanticVersionDto serverSemanticVersion, CancellationToken token)
    {
        var mgr = GetUpdateManager();

        // CurrentVersion is null when the app is not running as an installed Velopack app, and
        // then no server check is made.
        var current = mgr.CurrentVersion;
        if (current is null)
        {
            Log.Info("App is not installed.");
            return null;
        }

        Log.Debug($"Asking the Velopack UpdateManager CheckForUpdatesAsync() ...");
        var update = await mgr.CheckForUpdatesAsync();
        Log.Debug($"Received result from Velopack UpdateManager CheckForUpdatesAsync() {update?.ToReadableString()}");

        if (update is null)
        {
            Log.Info("Server returned no update.");
            return null;
        }

        // Server targets at or below the installed version are rejected. For example, with current
        // 1.4.0, a target of 1.4.0 or 1.3.9 both yield null, so this path never installs a
        // downgrade.
        var target = update.TargetFullRelease.Version;
        if (target <= current)
        {
            Log.Info($"No update (server target <= current). current={current} target={target}");
            return null;
        }

        // Rebuilds the result with no base release, no deltas and IsDowngrade false, so the
        // download always fetches the full package the server named.
        return new UpdateInfo(
            targetRelease: update.TargetFullRelease,
            isDowngrade: false,
            deltaBaseRelease: null,
            deltasToTarget: null
        );
    }

    /// <summary>
    /// Progress is forwarded as whole percentages, and the token cancels the transfer.
    /// </summary>
    public async Task DownloadUpdateAsync(UpdateInfo updateInfo, Action<int> progressPercentMonitor, CancellationToken token)
    {
        var updateManager = GetUpdateManager();
        await updateManager.DownloadUpdatesAsync(updateInfo, progressPercentMonitor, token);
    }

    /// <summary>
    /// Expects the same UpdateInfo whose package DownloadUpdateAsync already fetched.
    /// </summary>
    public void ApplyUpdatesAndRestart(UpdateInfo updateInfo)
    {
        var updateManager = GetUpdateManager();
        updateManager.ApplyUpdatesAndRestart(updateInfo);
    }

    private Task LoadAsync()
        => Task.CompletedTask;

    #endregion helpers
}

/// <summary>
/// Subclass that exposes the base manager's protected Source, Locator, Log and Channel members as
/// public read-only properties.
/// </summary>
internal class UpdateManagerEx : UpdateManager
{
    public UpdateManagerEx(Velopack.Sources.IUpdateSource source, UpdateOptions? options = null, IVelopackLocator? locator = null)
        : base(source, options, locator)
    {
    }

    public Velopack.Sources.IUpdateSource SourcePublic => Source;
    public IVelopackLocator LocatorPublic => Locator;
    public IVelopackLogger LogPublic2 => Log;
    public string ChannelPublic => Channel;
}

/// <summary>
/// Update source that asks the server to pick the single release to offer, instead of reading a
/// static release feed.
/// </summary>
internal sealed class ServerCuratedSource : Velopack.Sources.IUpdateSource
{
    /// <summary>
    /// One HttpClient is shared by all instances. The URL cache is static too, because each update
    /// call builds a new source and the download must find the URL recorded when the feed was read.
    /// </summary>
    private static readonly Lazy<HttpClient> httpClient = new(() => new HttpClient());
    private static readonly System.Collections.Concurrent.ConcurrentDictionary<string, string> urlCache = new();

    private readonly Uri baseUri;

    public ServerCuratedSource(Uri baseUri)
    {
        this.baseUri = baseUri;
    }

    public async Task<VelopackAssetFeed> GetReleaseFeed(IVelopackLogger logger, string appId, string channel, Guid? stagingId = null, VelopackAsset? latestLocalRelease = null)
    {
        if (string.IsNullOrWhiteSpace(appId))
            throw new ArgumentException("appId must be provided.", nameof(appId));

        // With no local release the server is told 0.0.0. Prereleases are requested only when the
        // installed version is itself a prerelease, e.g. 2.0.0-beta.1 sends
        // includePrerelease=true.
        var current = latestLocalRelease?.Version?.ToString() ?? "0.0.0";
        var includePrerelease = latestLocalRelease?.Version?.IsPrerelease ?? false;

        var url = new Uri(baseUri, $"{ServerVersionConstants.ServerVersionApi}/decision?appId={Uri.EscapeDataString(appId)}&channel={Uri.EscapeDataString(channel)}&current={Uri.EscapeDataString(current)}&includePrerelease={(includePrerelease ? "true" : "false")}");
        logger.Log(VelopackLogLevel.Information, $"Querying server for update decision: {url}");

        UpdateDecisionDto? dto = null;
        // Cancellation propagates to the caller. Any other failure, such as a network error, a
        // non-success status or bad JSON, is logged and treated as no update.
        try
        {
            dto = await httpClient.Value.GetFromJsonAsync<UpdateDecisionDto>(url);
        }
        catch (OperationCanceledException)
        {
            throw;
        }
        catch (Exception ex)
        {
            logger.Log(VelopackLogLevel.Warning, $"Update decision request failed: {ex}");
        }
        
        // An empty asset list means Velopack finds nothing to install, so a decision without a
        // download URL counts as no update.
        if (dto is null || string.IsNullOrWhiteSpace(dto.DownloadUrl))
        {
            return new VelopackAssetFeed { Assets = Array.Empty<VelopackAsset>() };
        }

        // Throws if the server's TargetVersion is not a valid semantic version.
        var version = Velopack.SemanticVersion.Parse(dto.TargetVersion);

        // Always offered as a full package, and a null size becomes 0.
        var asset = new VelopackAsset
        {
            PackageId = dto.AppId,
            Version = version,
            Type = VelopackAssetType.Full,
            FileName = dto.AssetName,
            SHA1 = dto.Sha1,
            SHA256 = dto.Sha256,
            Size = dto.SizeBytes ?? 0,
            NotesMarkdown = dto.ReleaseNotesMarkdown,
            NotesHTML = dto.ReleaseNotesHtml,
        };

        // The key must match the one DownloadReleaseEntry computes from the asset it receives, so
        // id, version, type and file name must all come back unchanged from Velopack.
        var key = MakeKey(asset);
        urlCache[key] = dto.DownloadUrl;

        return new VelopackAssetFeed { Assets = [asset] };
    }

    public async Task DownloadReleaseEntry(IVelopackLogger logger, VelopackAsset asset, string localFile, Action<int>? progress = null, CancellationToken cancelToken = default)
    {
        // Ensure the URL is present even if the caller constructed the asset without a FileName (and therefore no cache key).
        var key = MakeKey(asset);
        // On a cache miss the decision is fetched again with current 0.0.0 and a channel guessed
        // from the file name. Unlike the feed request, a failed or URL-less reply here throws.
        if (!urlCache.TryGetValue(key, out var downloadUrl) || string.IsNullOrWhiteSpace(downloadUrl))
        {
            // Resolve on demand from server: replicate GetReleaseFeed query using asset data.
            var appId = asset.PackageId;
            var channel = ResolveChannelFromFileName(asset.FileName); // best-effort parse
            var currentVersion = "0.0.0"; // We don't track current version here; server will pick best anyway.
            var includePrerelease = asset.Version.IsPrerelease;

            var url = new Uri(baseUri, $"api/updates/decision?appId={Uri.EscapeDataString(appId)}&channel={Uri.EscapeDataString(channel)}&current={Uri.EscapeDataString(currentVersion)}&includePrerelease={(includePrerelease ? "true" : "false")}");
            var decision = await httpClient.Value.GetFromJsonAsync<UpdateDecisionDto>(url, cancelToken);

            if (decision is null || string.IsNullOrWhiteSpace(decision.DownloadUrl))
                throw new InvalidOperationException("Server did not supply a download URL for the asset.");

            downloadUrl = decision.DownloadUrl;
            urlCache[key] = downloadUrl;
        }

        using var request = new HttpRequestMessage(HttpMethod.Get, downloadUrl);
        // Reading only the headers first streams the body instead of buffering it, so progress can
        // be reported while bytes arrive.
        using var response = await httpClient.Value.SendAsync(request, HttpCompletionOption.ResponseHeadersRead, cancelToken);
        response.EnsureSuccessStatusCode();
        
        // Creates the target folder if it is missing. File.Create then overwrites any earlier file
        // at that path.
        Directory.CreateDirectory(Path.GetDirectoryName(localFile)!);
        // ContentLength is null when the server sends no length, and then no intermediate progress
        // is reported.
        var total = response.Content.Headers.ContentLength;

        await using var src = await response.Content.ReadAsStreamAsync(cancelToken);
        await using var dst = File.Create(localFile);

        var buffer = new byte[64 * 1024];
        long read = 0;
        int lastPercent = -1;

        while (true)
        {
            var n = await src.ReadAsync(buffer.AsMemory(0, buffer.Length), cancelToken);
            if (n <= 0) break;

            await dst.WriteAsync(buffer.AsMemory(0, n), cancelToken);
            read += n;

            if (total is long t && progress is not null)
            {
                // The percentage is truncated and reported only when it changes. For example,
                // 32,768 of 65,536 bytes gives 50 once, however many reads fall within that
                // percent.
                var percent = (int)((read * 100) / t);
                if (percent != lastPercent)
                {
                    lastPercent = percent;
                    progress(percent);
                }
            }
        }

        // 100 is always reported at the end, even when no length was known.
        progress?.Invoke(100);
    }
    
    private static string MakeKey(VelopackAsset a) => $"{a.PackageId}|{a.Version}|{(int)a.Type}|{a.FileName}";

    /// <summary>
    /// Takes the second-to-last dash-separated part of the name without its extension, e.g.
    /// App-win-stable-full.nupkg gives stable. A missing name, or fewer than three parts, falls
    /// back to win-x64.
    /// </summary>
    private static string ResolveChannelFromFileName(string? fileName)
    {
        // Expect assets named like <AppName>-<os>-<channel>-full.nupkg
        var core = Path.GetFileNameWithoutExtension(fileName);
        if (string.IsNullOrEmpty(core)) return "win-x64";
        var parts = core.Split('-', StringSplitOptions.RemoveEmptyEntries);
        // [<app>, <os>, <channel>, "full"]
        if (parts.Length >= 3) return parts[^2];
        return "win-x64";
    }
}
