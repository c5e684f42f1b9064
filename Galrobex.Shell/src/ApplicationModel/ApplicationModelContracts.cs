/*
 * Contracts of the application model: lifecycle states, the data folder, the OS family, windows,
 * and the region manager and mappings that place content in a window. The interfaces name the
 * shell classes that serve them, so they resolve without a registration.
 */
using System.Collections.Immutable;
using System.Diagnostics.CodeAnalysis;
using Calcium.InversionOfControl;
using Galrobex.Shell.ApplicationModel.OSIdentification;
using Galrobex.Shell.ApplicationModel.RegionModel;

namespace Galrobex.Shell.ApplicationModel;

public enum ApplicationLifeCycleState
{
    Launching,
    Launched,
    Activated,
    Deactivated,
    Closing,
    Restarting,
}

[DefaultType(typeof(DataDirectoryResolver), Singleton = true)]
public interface IDataDirectoryResolver
{
    string GetAppDataDirectory();
}

public enum OSFamily
{
    Windows,
    Linux,
    MacOS,
    FreeBsd,
}

[DefaultType(typeof(OSDetector), Singleton = true)]
public interface IOSDetector
{
    OSFamily OSFamily { get; }
}

public interface IWindow
{
}

[DefaultType(typeof(RegionManager), Singleton = true)]
public interface IRegionManager
{
    UIRegion GetOrAddRegion(Guid regionId);

    bool TryGetRegionItem(Guid regionItemId, [NotNullWhen(true)] out (UIRegion Region, IRegionItem RegionItem)? result);

    ImmutableArray<UIRegion> GetRegions();

    void Clear();
}

[DefaultType(typeof(RegionMappings), Singleton = true)]
public interface IRegionMappings
{
    void MapContentKindToRegion(Guid kindId, Guid regionId);

    bool TryGetRegionId(Guid contentKindId, [NotNullWhen(true)] out Guid? regionId);
}
