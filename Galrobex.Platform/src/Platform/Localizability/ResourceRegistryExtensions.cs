/*
 * Resolves translations from a registry keyed by culture ID. Strings fall back to a
 * caller-supplied delegate. Resolvers fall back to a second culture, and only then is an error
 * thrown.
 */
using System;
using System.Text;
using Calcium;
using Calcium.Logging;

namespace Galrobex.Platform.Localizability;
public static class ResourceRegistryExtensions
{    public static string GetStringWithFallback(
           this IResourceResolverRegistry registry, Type resourceType, string key,
           int cultureId, Func<string> fallback)
    {
        AssertArg.IsNotNull(registry, nameof(registry));

        // A registered but null resolver counts as missing, so the fallback still runs.
        if (registry.TryGetResolver(cultureId, out IResourceResolver resolver) &&
                resolver != null)
        {
            return resolver.GetString(resourceType, key);
        }

        // The delegate runs only here, so its cost is paid only when no resolver answers.
        return fallback();
    }
    public static IResourceResolver GetResolverWithFallbackLanguage(
            this IResourceResolverRegistry registry, int cultureId,
            int fallbackCultureId, ILog log)
    {
        IResourceResolver resolver;

        // If the specified UI culture does not have a resolver for resources.
        if (!registry.TryGetResolver(cultureId, out resolver))
        {
            // The miss is logged at info level before the fallback culture is tried. If that also
            // fails, a PlatformException naming both IDs is thrown.
            log.Info($"No ResourceResolver defined for culture '{cultureId}'.");

            // If the specified UI culture is not necessarily UICulture.Fallback, then
            //    use UICulture.Fallback's resolver.
            if (!registry.TryGetResolver(fallbackCultureId, out resolver))
            {
                throw new PlatformException($"Unable to retrieve a resolver for either culture ID '{cultureId}' " +
                    $"or fallback culture with ID '{fallbackCultureId}'.");
            }
        }

        return resolver;
    }
}
