/*
 * Maps the current culture and the local time zone to the numeric ids used by the lookup tables,
 * returning null when nothing matches.
 */
using Galrobex.Platform.Entities;
using Galrobex.Platform.Localizability.UILanguageModel;
using System.Globalization;

namespace Galrobex.Platform.Localizability;

class LocalizationService : ILocalizationService
{
    public int? GetUILanguageId()
    {
        CultureInfo culture = CultureInfo.CurrentCulture;
        string languageName = culture.TwoLetterISOLanguageName.ToLower();
        // For "en-US" this gives language "en" and country "US"; a neutral culture such as "en"
        // has no hyphen, so its country code becomes "EN".
        string countryCode = culture.Name.Split('-').Last().ToUpper();
        if (UICultureLookups.UILanguagesByLanguageNameLower.TryGetValue(languageName, out var countryAndLanguages))
        {
            if (countryAndLanguages.TryGetValue(countryCode, out var uiLanguage)) return uiLanguage.Id;
            // When the country isn't listed, the first entry for that language is used, so only an
            // unknown language or an empty table gives null.
            var fallbackUILanguage = countryAndLanguages.Values.FirstOrDefault();
            if (fallbackUILanguage is not null) return fallbackUILanguage.Id;
        }
        return null;
    }

    public byte? GetTimeZoneId()
    {
        TimeZoneInfo localTimeZone = TimeZoneInfo.Local;
        if (TimeZoneLookup.TimeZoneIdByStringId.TryGetValue(localTimeZone.Id, out byte id))
        {
            return id;
        }
        return null;
    }
}
