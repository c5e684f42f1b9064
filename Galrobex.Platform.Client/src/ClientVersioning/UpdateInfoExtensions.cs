/*
 * Formats a Velopack UpdateInfo as multi-line text for logging, one field per line, with deltas
 * listed as indented bullets or marked (none).
 */
using System.Text;
using Velopack;

namespace Galrobex.Platform.ClientVersioning;

internal static class UpdateInfoExtensions
{
    // Human-friendly summary of Velopack.UpdateInfo
    internal static string ToReadableString(this UpdateInfo updateInfo)
    {
        // As an extension method it can be called on a null reference, so this check turns that
        // case into ArgumentNullException.
        if (updateInfo is null) throw new ArgumentNullException(nameof(updateInfo));

        var sb = new StringBuilder();
        sb.AppendLine($"TargetFullRelease: {updateInfo.TargetFullRelease}");
        sb.AppendLine($"IsDowngrade: {updateInfo.IsDowngrade}");

        var baseRelease = updateInfo.BaseRelease is not null ? updateInfo.BaseRelease.ToString() : "null";
        sb.AppendLine($"BaseRelease: {baseRelease}");

        // A null delta array and an empty one both print (none).
        if (updateInfo.DeltasToTarget?.Length > 0)
        {
            sb.AppendLine($"DeltasToTarget:");
            foreach (var d in updateInfo.DeltasToTarget)
            {               
                sb.AppendLine($"  - {d}");
            }
        }
        else
        {
            sb.AppendLine("DeltasToTarget: (none)");
        }

        return sb.ToString();
    }
}
