/*
 * The UI language and time zone of this machine, as the platform numbers them.
 */
using Calcium.InversionOfControl;

namespace Galrobex.Platform.Localizability;

[DefaultType(typeof(LocalizationService), Singleton = true)]
public interface ILocalizationService
{
    int? GetUILanguageId();

    byte? GetTimeZoneId();
}
