/*
 * Reports whether a result is still pending. When the method returns true, the PendingResult is
 * non-null; when it returns false, the finished result is non-null.
 */
using System.Diagnostics.CodeAnalysis;

namespace Galrobex.Platform.Inferencing.PluginModel.Deferrability;

public interface IDeferrableResult
{
    bool IsPending([NotNullWhen(true)] out PendingResult? pendingResult, [NotNullWhen(false)] out object? result);
}
