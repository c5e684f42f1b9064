/*
 * Fills the lookup tables once: the interface languages from the constants in UICultureTyped, and
 * the ISO languages and regions from the runtime's culture data.
 */
using System.Collections.ObjectModel;
using System.Globalization;

namespace Galrobex.Platform.Localizability.UILanguageModel;

using Entities;

public partial class UICultureLookups
{
    static UICultureLookups()
    {
        uiLanguages = typeof(UICultureTyped).GetNestedTypes().Select(t => new UILanguage
        {
            Id = (int)Constant(t, nameof(UILanguage.Id))!,
            Supported = (bool?)Constant(t, nameof(UILanguage.Supported)),
            TwoLetterLanguageNameLower = (string)Constant(t, nameof(UILanguage.TwoLetterLanguageNameLower))!,
            TwoLetterRegionNameUpper = (string?)Constant(t, nameof(UILanguage.TwoLetterRegionNameUpper)),
            Endonym = (string?)Constant(t, nameof(UILanguage.Endonym)),
            EnglishName = (string?)Constant(t, nameof(UILanguage.EnglishName)),
        }).ToDictionary(u => u.Id);
        UILanguages = new(uiLanguages);

        isoLanguages = CultureInfo.GetCultures(CultureTypes.NeutralCultures)
            .Where(c => c.TwoLetterISOLanguageName.Length == 2)
            .DistinctBy(c => c.TwoLetterISOLanguageName)
            .ToDictionary(c => c.TwoLetterISOLanguageName,
                          c => new IsoLanguage { TwoLetterNameLower = c.TwoLetterISOLanguageName, Endonym = c.NativeName, EnglishName = c.EnglishName });
        IsoLanguages = isoLanguages;

        isoRegions = CultureInfo.GetCultures(CultureTypes.SpecificCultures)
            .Select(c => new RegionInfo(c.Name))
            .DistinctBy(r => r.TwoLetterISORegionName)
            .ToDictionary(r => r.TwoLetterISORegionName,
                          r => new IsoRegion { TwoLetterNameUpper = r.TwoLetterISORegionName, Endonym = r.NativeName, EnglishName = r.EnglishName });
        IsoRegions = isoRegions;

        uiLanguagesByLanguageNameLower = new(CreateTwoLetterLookup);
    }

    private static object? Constant(Type type, string name) => type.GetField(name)?.GetRawConstantValue();
}
