using Calcium.Device;

namespace Galrobex.Shell.Device;

/// <inheritdoc />
public class MemoryUsage : IMemoryUsage
{
    /// <inheritdoc />
    public long ApplicationMemoryUsageMB => System.Diagnostics.Process.GetCurrentProcess().PrivateMemorySize64 / (1024 * 1024);

    /// <inheritdoc />
    public long ApplicationAvailableMemoryMB => long.MaxValue / 2;

    /// <inheritdoc />
    public long ApplicationMemoryLimitMB => System.Diagnostics.Process.GetCurrentProcess().MaxWorkingSet / (1024 * 1024);
}
