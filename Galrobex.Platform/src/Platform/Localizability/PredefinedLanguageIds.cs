/*
 * Holds a single compile-time short constant for the US-English language ID.
 */
namespace Galrobex.Platform.Localizability
{
    public class PredefinedLanguageIds
    {
        public const short EnglishUS = 185;
    }
}
