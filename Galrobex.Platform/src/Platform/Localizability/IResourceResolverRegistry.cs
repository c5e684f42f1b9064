/*
 * Finds the IResourceResolver for a culture id; it returns false when no resolver exists for that
 * id.
 */
using System.Diagnostics.CodeAnalysis;

namespace Galrobex.Platform.Localizability;

public interface IResourceResolverRegistry
{
    bool TryGetResolver(int cultureId, [NotNullWhen(true)] out IResourceResolver? resolver);
}
