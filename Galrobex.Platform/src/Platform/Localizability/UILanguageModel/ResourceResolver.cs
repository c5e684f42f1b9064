/*
 * Looks up localized strings by designer type and key for one fixed culture, and builds and parses
 * the text keys that name such strings. ResourceResolver holds a map from designer type to
 * ResourceManager plus a culture. Its GetString throws when either the type or the key is missing,
 * while TryGetString reports failure instead. ResxPathFormatter joins a type's full name and a
 * resource name with a pipe, and splits such a key back into its two parts. The extension methods
 * either wrap a key in a parser token, or go from a key back to a type through Type.GetType or
 * the loaded assemblies and then to the string through any IResourceResolver.
 */
using System.Diagnostics.CodeAnalysis;
using System.Globalization;
using System.Resources;
using Calcium;

namespace Galrobex.Platform.Localizability.UILanguageModel
{
    internal class ResourceResolver : IResourceResolver
    {
        /// <summary>
        /// Shared with the registry that creates this resolver and only read here, so every
        /// resolver built from that registry sees the same designer-to-manager map.
        /// </summary>
        private readonly IDictionary<Type, ResourceManager> resourceManagers;

        private readonly CultureInfo cultureInfo;

        public ResourceResolver(IDictionary<Type, ResourceManager> resourceManagers, CultureInfo cultureInfo)
        {
            this.resourceManagers = resourceManagers;
            this.cultureInfo = cultureInfo;
        }

        /// <summary>
        /// The two failures get distinct messages: an unknown designer type, and a key for which
        /// the manager returns null in this culture after its usual fallback to parent cultures.
        /// </summary>
        public string GetString(Type resourceType, string key) =>
            resourceManagers.TryGetValue(resourceType, out var resourceManager) ?
            resourceManager.GetString(key, cultureInfo) ??
            throw new ResourceException($"key '{key}' not found in designer: '{resourceType.FullName}'.") :
            throw new ResourceException($"Resource manager for type {resourceType.FullName} not found.");

        /// <summary>
        /// Does the same lookup as GetString but returns false instead of throwing for an unknown
        /// type or a missing key; value is null whenever false is returned.
        /// </summary>
        public bool TryGetString(Type resourceType, string key, [NotNullWhen(true)]  out string value)
        {
            if (resourceManagers.TryGetValue(resourceType, out var resourceManager))
            {
                value = resourceManager.GetString(key, cultureInfo);
                if (value is not null)
                {
                    return true;
                }
                return false;
            }
            value = null;
            return false;
        }
    }

    /// <summary>
    /// Provides functionality to generate a standardized resource key string from a <see cref="Type"/>.
    /// </summary>
    public class ResxPathFormatter
    {
        /// <summary>
        /// Separates the type name from the resource name; if either part itself contains a pipe,
        /// ParseResourceKey rejects the key because the split no longer yields exactly two parts.
        /// </summary>
        private const char delimiter = '|';

        /// <summary>
        /// Creates a standardized resource key for the specified resource type.
        /// </summary>
        /// <param name="resourceType">The type of the resource for which to create a key. Cannot be <see langword="null"/>.</param>
        /// <param name="resourceName">The name of the resource. Cannot be <see langword="null"/>.</param>
        /// <returns>A string representing the resource key. The key combines the fully qualified name of the type and the resource name.</returns>
        /// <exception cref="ArgumentNullException">Thrown when <paramref name="resourceType"/> or <paramref name="resourceName"/> is <see langword="null"/>.</exception>
        public string CreateResourceKey(Type resourceType, string resourceName)
        {
            if (resourceType is null)
            {
                throw new ArgumentNullException(nameof(resourceType));
            }

            if (resourceName is null)
            {
                throw new ArgumentNullException(nameof(resourceName));
            }

            // Type.FullName is null for some types, such as generic type parameters, so that case
            // throws here instead of producing a key with no type part.
            string path = new ResourceKey(
                resourceType.FullName ??
                    throw new ArgumentException($"Type '{resourceType}' FullName is null. See the documentation for Type.FullName."),
                resourceName).Path;
            return path;
        }

        public ResourceKey ParseResourceKey(string combinedKey)
        {
            if (string.IsNullOrEmpty(combinedKey))
            {
                throw new ArgumentException("Key cannot be null or empty.", nameof(combinedKey));
            }

            // Example: "My.App.Strings|Title" splits into "My.App.Strings" and "Title"; "A|B|C" or
            // a string with no pipe gives a count other than 2 and is rejected, while "|Title"
            // still gives two parts and passes.
            var keyParts = combinedKey.Split(delimiter);
            if (keyParts.Length != 2)
            {
                throw new ArgumentException($"Invalid resource key format. Expected 'Type.FullName{delimiter}ResourceName'.", nameof(combinedKey));
            }
            return new ResourceKey(keyParts[0], keyParts[1]);
        }

        public record ResourceKey(string TypeName, string ResourceName)
        {
            /// <summary>
            /// Builds the joined form each time Path is read.
            /// </summary>
            public string Path => $"{TypeName}{delimiter}{ResourceName}";
        }
    }

    public static class ResxPathFormatterExtensions
    {
        public const string TokenKey = "resx";

        public static string CreateStringParserToken(this ResxPathFormatter formatter, Type resourceType, string resourceName)
        {
            string resourceKey = formatter.CreateResourceKey(resourceType, resourceName);
            // Doubled braces in the interpolated string are literal, so the key
            // "My.App.Strings|Title" becomes the token ${resx:My.App.Strings|Title}.
            return $@"${{{TokenKey}:{resourceKey}}}";
        }

        public static string GetResource(this ResxPathFormatter formatter, string resourceKey, IResourceResolver resolver)
        {
            // Deconstructs the record from ParseResourceKey, so a malformed key throws
            // ArgumentException before any type lookup.
            var (typeName, resourceName) = formatter.ParseResourceKey(resourceKey);

            // Resolve the type from its full name
            var resourceType = Type.GetType(typeName, throwOnError: false);
            if (resourceType is null)
            {
                foreach (var assembly in AppDomain.CurrentDomain.GetAssemblies())
                {
                    resourceType = assembly.GetType(typeName, throwOnError: false);
                    if (resourceType is not null)
                    {
                        break;
                    }
                }
            }
            // With throwOnError false, a name that no lookup can find gives null, and this
            // check turns it into a ResourceException; a name without an assembly qualifier is
            // also searched in every loaded assembly.
            if (resourceType is null)
            {
                throw new ResourceException($"Unable to get type '{typeName}'.");
            }

            // Uses the throwing GetString, so a type the resolver has no manager for, or a missing
            // key, also surfaces as ResourceException.
            return resolver.GetString(resourceType, resourceName);
        }
    }
}
