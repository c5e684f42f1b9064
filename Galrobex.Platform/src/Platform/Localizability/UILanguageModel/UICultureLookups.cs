/*
 * Holds static lookup tables of regions, languages and interface languages, and builds a two-level
 * index of the interface languages on first access. The index is built from UILanguages, so that
 * table must be filled before UILanguagesByLanguageNameLower is first read.
 */
using System.Collections.ObjectModel;

namespace Galrobex.Platform.Localizability.UILanguageModel;

using Entities;

public partial class UICultureLookups
{
    public const string RuntimeVersion = ".NET Framework 4.8.9290.0";
    public const string CultureInfoVersion = "4.0.0.0";

    private static readonly Dictionary<string, IsoRegion> isoRegions;

    public static readonly IReadOnlyDictionary<string, IsoRegion> IsoRegions;

    private static readonly Dictionary<string, IsoLanguage> isoLanguages;

    public static readonly IReadOnlyDictionary<string, IsoLanguage> IsoLanguages;

    private static readonly Dictionary<int, UILanguage> uiLanguages;

    public static readonly ReadOnlyDictionary<int, UILanguage> UILanguages;

    private static readonly Lazy<ReadOnlyDictionary<string, ReadOnlyDictionary<string, UILanguage>>> uiLanguagesByLanguageNameLower;

    /// <summary>
    /// The first read runs the lazy factory. Later reads return the same cached index.
    /// </summary>
    public static ReadOnlyDictionary<string, ReadOnlyDictionary<string, UILanguage>> UILanguagesByLanguageNameLower => uiLanguagesByLanguageNameLower.Value;

    private static ReadOnlyDictionary<string, ReadOnlyDictionary<string, UILanguage>> CreateTwoLetterLookup()
    {
        // Groups by lower-case language code, then keys each group by upper-case region code. For
        // example, en-US, en-GB and fr-FR give en → {US, GB} and fr → {FR}. A null region throws
        // InvalidOperationException. Two entries with the same language and region make
        // ToDictionary throw ArgumentException.
        return new(UILanguages.Values
                 .GroupBy(u => u.TwoLetterLanguageNameLower)
                 .ToDictionary(g => g.Key,
                    g => new ReadOnlyDictionary<string, UILanguage>(g.ToDictionary(
                            uiLanguage => uiLanguage.TwoLetterRegionNameUpper ?? throw new InvalidOperationException("TwoLetterRegionNameUpper cannot be null to be used as the key.")
                        ))));
    }
}
