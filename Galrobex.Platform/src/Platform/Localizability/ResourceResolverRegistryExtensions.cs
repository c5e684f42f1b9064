/*
 * Returns the resolver for a language ID, throwing an exception built by the caller's factory when
 * it is missing or null.
 */
using System;

namespace Galrobex.Platform.Localizability;
public static class ResourceResolverRegistryExtensions
{    public static IResourceResolver GetResourceOrThrowException(this IResourceResolverRegistry registry, int languageId,
            Func<string, Exception> createExceptionFunc)
    {
        if (!registry.TryGetResolver(languageId, out IResourceResolver resourceResolver))
        {
            throw createExceptionFunc($"Unable to get resource resolver for language with ID '{languageId}'.");
        }

        // A registered entry can still be null, so that case gets its own message.
        if (resourceResolver == null)
        {
            throw createExceptionFunc($"Resource resolver for language with ID '{languageId}' cannot be null.");
        }

        return resourceResolver;
    }
}
