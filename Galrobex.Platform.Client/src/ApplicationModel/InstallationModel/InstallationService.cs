/*
 * Works out whether this is the app's first run and supplies the installation's id and install
 * time. When initialization is raised, the handler reads both values from common settings. It
 * generates a new id, or stamps the current UTC time, for whichever one is missing. The run counts
 * as a first run if either value was generated, and until the handler finishes every property
 * throws InvalidOperationException.
 */
using Calcium.Logging;
using Galrobex.Platform.ComponentModel;
using Galrobex.Platform.SettingsModel;
using Galrobex.Platform.Services;

namespace Galrobex.Platform.ApplicationModel.InstallationModel;

internal class InstallationService : ServiceBase, IInstallationService
{
    /// <summary>
    /// Set only after both values are loaded, so a failed handler leaves the properties unusable.
    /// </summary>
    private bool initialized;

    // Derived/calculated
    private bool firstRun;
    private Guid installationId;
    private DateTime? installedOnUtc;

    public InstallationService()
        => InitializedRaiser.Event += InitializedRaiser_Event;

    #region Helper methods

    private void ThrowIfUninitialized()
    {
        if (!initialized)
            throw new InvalidOperationException("This property is only valid after initialization.");
    }

    #endregion Helper methods

    #region Runtime properties

    public bool FirstRun
    {
        get
        {
            ThrowIfUninitialized();

            return firstRun;
        }
    }

    public DateTime InstalledOnUtc
    {
        get
        {
            ThrowIfUninitialized();

            if (!installedOnUtc.HasValue)
                throw new InvalidOperationException($"{nameof(installedOnUtc)} should not be null here.");

            return installedOnUtc.Value;
        }
    }

    public Guid InstallationPublicId
    {
        get
        {
            ThrowIfUninitialized();

            if (installationId == Guid.Empty)
                throw new InvalidOperationException($"{nameof(installationId)} should not be Empty here.");

            return installationId;
        }
    }

    #endregion Runtime properties

    #region Event handlers

    private Task InitializedRaiser_Event(object sender, EventArgs e)
    {
        try
        {
            var commonSettings = ClientSettings.Instance.CommonSettings;

            // Assign/initialize settings that are NOT nullable (only generate and save if it does not already exist)
            installationId = commonSettings.InstallationId;
            // An empty id means none was saved yet. The generated one is written back to settings
            // so later runs reuse it.
            if (installationId == Guid.Empty)
            {
                firstRun = true;
                commonSettings.InstallationId = installationId = Guid.NewGuid();
            }

            // Assign/initialize settings that are nullable (only generate and save if it does not already exist)
            installedOnUtc = commonSettings.InstalledOnUtcTime;
            // Checked separately from the id, so settings that hold an id but no date still count
            // as a first run.
            if (installedOnUtc is null)
            {
                firstRun = true;
                commonSettings.InstalledOnUtcTime = installedOnUtc = DateTime.UtcNow;
            }

            initialized = true;
        }
        catch (Exception ex)
        {
            // Returned as a faulted task rather than thrown, so the error travels through the
            // returned task instead of escaping synchronously.
            return Task.FromException(ex);
        }

        return Task.CompletedTask;
    }

    #endregion Event handlers
}
