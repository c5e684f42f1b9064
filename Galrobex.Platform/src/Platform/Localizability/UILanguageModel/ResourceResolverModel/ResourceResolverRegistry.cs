/*
 * Hands out one resolver per supported UI culture id, and all of them share a single
 * designer-type-to-ResourceManager map built at construction. The first request for a culture id
 * found in UICultureLookups.UILanguages creates a resolver, and later requests are served from a
 * concurrent cache. Ids not in that table yield false.
 */
using System.Collections.Concurrent;
using System.Diagnostics.CodeAnalysis;
using System.Globalization;
using System.Resources;
using Calcium;
using Galrobex.Platform.Entities;

namespace Galrobex.Platform.Localizability.UILanguageModel.ResourceResolverModel
{
    public class ResourceResolverRegistry : IResourceResolverRegistry
    {
        private readonly Dictionary<Type, ResourceManager> resourceManagers;

        private readonly ConcurrentDictionary<int, IResourceResolver> resolverCache = new();

        public ResourceResolverRegistry(IEnumerable<(Type DesignerType, ResourceManager ResourceManager)> designerTypesAndManagers)
        {
            // Null input is rejected here, and a designer type listed twice makes the ToDictionary
            // below throw ArgumentException.
            AssertArg.IsNotNull(designerTypesAndManagers, nameof(designerTypesAndManagers));

            //Mapping the given types to their resource managers
            resourceManagers = designerTypesAndManagers
                .ToDictionary(tuple => tuple.DesignerType, tuple => tuple.ResourceManager);
        }

        public bool TryGetResolver(int cultureId, [NotNullWhen(true)] out IResourceResolver? resolver)
        {
            // Check the cache first
            if (resolverCache.TryGetValue(cultureId, out resolver))
            {
                return true;
            }

            // Create a new resolver if not cached
            if (UICultureLookups.UILanguages.TryGetValue(cultureId, out var uiLanguage))
            {
                // Create and cache the resolver
                var cultureInfo = CreateCultureInfo(uiLanguage);
                resolver = new ResourceResolver(resourceManagers, cultureInfo);
                // Two threads that miss the cache together may each build a resolver, and the
                // indexer keeps the last one written; both wrap the same map and an equal culture,
                // so the result is the same.
                resolverCache[cultureId] = resolver;
                return true;
            }

            return false;
        }

        /// <summary>
        /// Example: language "fr" with region "CA" gives "fr-CA", and with no region just "fr", a
        /// neutral culture; the CultureInfo constructor throws for a name it does not recognize.
        /// </summary>
        private CultureInfo CreateCultureInfo(UILanguage uiLanguage)
        {
            // Format as 'language-region' (e.g., "en-US")
            var cultureName = uiLanguage.TwoLetterRegionNameUpper is null
                ? uiLanguage.TwoLetterLanguageNameLower
                : $"{uiLanguage.TwoLetterLanguageNameLower}-{uiLanguage.TwoLetterRegionNameUpper}";
            return new CultureInfo(cultureName);
        }
    }
}
