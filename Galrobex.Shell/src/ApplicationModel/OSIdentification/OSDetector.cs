using System;
using System.Runtime.InteropServices;

namespace Galrobex.Shell.ApplicationModel.OSIdentification;

/// <summary>
/// Detects the running operating system once and caches the result for every later OSFamily read.
/// </summary>
internal class OSDetector : IOSDetector
{
    private static OSFamily GetPlatformId()
    {
        // The checks run in this order and the first match wins; an unrecognized platform throws
        // InvalidOperationException.
        if (RuntimeInformation.IsOSPlatform(OSPlatform.Linux)) return OSFamily.Linux;
        if (RuntimeInformation.IsOSPlatform(OSPlatform.Windows)) return OSFamily.Windows;
        if (RuntimeInformation.IsOSPlatform(OSPlatform.OSX)) return OSFamily.MacOS;
        if (RuntimeInformation.IsOSPlatform(OSPlatform.FreeBSD)) return OSFamily.FreeBsd;
        throw new InvalidOperationException("Unknown operating system.");
    }

    /// <summary>
    /// The lookup runs on the first OSFamily read rather than at construction.
    /// </summary>
    private System.Lazy<OSFamily> platformId = new(() => GetPlatformId());

    public OSFamily OSFamily => platformId.Value;
}
