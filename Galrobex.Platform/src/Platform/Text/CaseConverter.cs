/*
 * Converts names to camelCase with System.Text.Json's rules, or to PascalCase by title-casing
 * words in the current culture and removing spaces, e.g. 'order total' becomes 'OrderTotal'.
 */
using System.Globalization;
using System.Text.Json;

namespace Galrobex.Platform.Text;

internal class CaseConverter
{
    public static string ToCamelCase(string text)
    {
        return JsonNamingPolicy.CamelCase.ConvertName(text);
    }

    public static string ToPascalCase(string text)
    {
        return CultureInfo.CurrentCulture.TextInfo.ToTitleCase(text).Replace(" ", "");
    }
}
