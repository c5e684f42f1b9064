/*
 * Reads the app's version once from AssemblyMetadata attributes on the executing assembly, when
 * Instance is first touched, and keeps it in one shared object. Major, minor and patch, the
 * experimental flag and the semantic version with metadata are required. A missing, blank or
 * unparsable value throws InvalidOperationException during type initialization, which surfaces as
 * TypeInitializationException. Pre-release and build metadata may be absent and then become null.
 */
using System.Linq;
using System.Reflection;

namespace Galrobex.Platform
{
    internal class GalrobexVersionData
    {
        internal static GalrobexVersionData Instance { get; } = GetInstance();

        /// <summary>
        /// Cache for SemanticVersion, filled on the first read.
        /// </summary>
        private string? semanticVersion;

        private static GalrobexVersionData GetInstance()
        {
            var currentAssembly = Assembly.GetExecutingAssembly();
            ulong majorVersion = GetAssemblyULong(currentAssembly, "GalrobexMajorVersion");
            ulong minorVersion = GetAssemblyULong(currentAssembly, "GalrobexMinorVersion");
            ulong patchVersion = GetAssemblyULong(currentAssembly, "GalrobexPatchVersion");
            string? preReleaseVersion = GetAssemblyNullableString(currentAssembly, "GalrobexPreReleaseVersion");
            bool experimental = GetAssemblyBool(currentAssembly, "GalrobexExperimental");
            string semanticVersionWithMeta = GetAssemblyString(currentAssembly, "GalrobexSemanticVersionWithMetadata");
            string? buildMetaVersion = GetAssemblyNullableString(currentAssembly, "GalrobexSemanticVersionMetadata");

            return new GalrobexVersionData
            {
                MajorVersion = majorVersion,
                MinorVersion = minorVersion,
                PatchVersion = patchVersion,
                PreReleaseVersion = preReleaseVersion,
                SemanticVersionWithMeta = semanticVersionWithMeta,
                Experimental = experimental,
                ExperimentalBuildMeta = buildMetaVersion
            };
        }

        public required ulong MajorVersion { get; init; }
        public required ulong MinorVersion { get; init; }
        public required ulong PatchVersion { get; init; }
        public required string? PreReleaseVersion { get; init; }
        public string? SemanticVersion
        {
            get
            {
                // Example: 1, 4, 2 with "beta" gives "1.4.2-beta", and with a blank pre-release it
                // gives "1.4.2". The result is never null, so it is built once, and because its
                // inputs are init-only the cached text stays correct.
                return this.semanticVersion ??=
                    string.IsNullOrWhiteSpace(PreReleaseVersion)
                    ? $"{MajorVersion}.{MinorVersion}.{PatchVersion}"
                    : $"{MajorVersion}.{MinorVersion}.{PatchVersion}-{PreReleaseVersion}";
            }
        }
        public required string SemanticVersionWithMeta { get; set; }
        public required bool Experimental { get; set; }
        public string? ExperimentalBuildMeta { get; set; }


        private static string GetAssemblyString(Assembly assembly, string key)
        {
            // Null, empty and whitespace-only values all count as undefined.
            string? value = GetAssemblyNullableString(assembly, key);
            return string.IsNullOrWhiteSpace(value)
                ? throw new InvalidOperationException($"Assembly metadata '{key}' is not defined.")
                : value;
        }
        private static string? GetAssemblyNullableString(Assembly assembly, string key)
        {
            // Keys are compared exactly and case-sensitively. If a key appears more than once the
            // first attribute wins, and a missing key gives null.
            return assembly.GetCustomAttributes<AssemblyMetadataAttribute>().FirstOrDefault(attribute => attribute.Key == key)?.Value;
        }
        private static ulong GetAssemblyULong(Assembly assembly, string key)
        {
            string value = GetAssemblyString(assembly, key);
            // Parsing uses ulong.TryParse, so a value such as "-1" or "1.0" throws instead of
            // becoming zero.
            return ulong.TryParse(value, out ulong result)
                ? result
                : throw new InvalidOperationException($"Assembly metadata '{key}' is not a valid ulong: {value}");
        }
        private static bool GetAssemblyBool(Assembly assembly, string key)
        {
            string value = GetAssemblyString(assembly, key);
            // bool.TryParse accepts "true" or "false" in any letter case; anything else, such as
            // "1", throws.
            return bool.TryParse(value, out bool result)
                ? result
                : throw new InvalidOperationException($"Assembly metadata '{key}' is not a valid bool: {value}");
        }
    }
}
