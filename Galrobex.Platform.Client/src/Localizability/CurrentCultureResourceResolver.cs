/*
 * Looks up localized strings by resource designer type and key, using the ResourceManager
 * registered for each type at construction. GetString throws when the type or key is unknown,
 * while TryGetString reports the same misses as false.
 */
using System.Diagnostics.CodeAnalysis;
using System.Resources;

namespace Galrobex.Platform.Localizability;

class CurrentCultureResourceResolver : IResourceResolver
{
    private readonly Dictionary<Type, ResourceManager> resourceManagers;

    public CurrentCultureResourceResolver(params IEnumerable<(Type designerType, ResourceManager resourceManager)> designerTypesAndManagers)
    {
        AssertArg.IsNotNull(designerTypesAndManagers, nameof(designerTypesAndManagers));

        // ToDictionary throws if the same designer type is passed twice, so each type maps to
        // exactly one manager.
        this.resourceManagers = designerTypesAndManagers.ToDictionary(tuple => tuple.designerType, tuple => tuple.resourceManager);
    }

    public string GetString(Type resourceType, string key)
    {
        if (!resourceManagers.TryGetValue(resourceType, out var manager))
        {
            throw new ArgumentOutOfRangeException($"Unknown resource type '{resourceType}'.");
        }
        return manager.GetString(key) ?? throw new ArgumentException($"key '{key}' not found for resource type '{resourceType.FullName}'.");
    }

    public bool TryGetString(Type resourceType, string key, [NotNullWhen(returnValue: true)] out string value)
    {
        if (resourceManagers.TryGetValue(resourceType, out var manager))
        {
            // GetString with no culture argument reads the current UI culture, falling back
            // through parent cultures to the neutral resources.
            value = manager.GetString(key);
            if (value is not null)
            {
                return true;
            }
        }
        value = null;
        return false;
    }
}
