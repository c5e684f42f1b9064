/*
 * Converts any value to text by using its ToString result as a key into the client resources; a
 * missing key yields null.
 */
using System.Reflection;

namespace Galrobex.Platform.Localizability;

/// <summary>
/// Returns localized string for the given key.
/// </summary>
[Obfuscation(Exclude = true, Feature = "renaming")]
public class LocalizableResourcesConverterForClient : IConverter
{
    public object Convert(object fromValue)
    {
        AssertArg.IsNotNull(fromValue, nameof(fromValue));

        return ClientResources.ResourceManager.GetString(fromValue.ToString());
    }
}
