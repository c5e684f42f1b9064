/*
 * Looks up localized strings by resource type and key. TryGetString returns false on a miss and
 * guarantees a non-null value when it returns true.
 */
using System.Diagnostics.CodeAnalysis;

namespace Galrobex.Platform.Localizability;

public interface IResourceResolver
{
    string GetString(Type resourceType, string key);
    bool TryGetString(Type resourceType, string key, [NotNullWhen(true)] out string? value);
}
