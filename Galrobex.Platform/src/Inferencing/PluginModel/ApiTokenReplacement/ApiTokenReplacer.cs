/*
 * Resolves values inside text delimited by "<%=" and "%>" through a converter registered as "Key"
 * that reads environment variables. ReplaceAsync builds a fresh parser on every call, parses
 * synchronously and wraps the text in an already completed task.
 */
using Galrobex.Inferencing.PluginModel.ApiTokenReplacement;
using Calcium;
using Calcium.Logging;
using Calcium.ResourcesModel;

namespace Galrobex.Inferencing.PluginModel.ApiTokenReplacement;

/// <inheritdoc />
public class ApiTokenReplacer : IApiTokenReplacer
{
    //---------------------------------------------------------------------------------
    // Methods
    //---------------------------------------------------------------------------------

    /// <inheritdoc />
    public Task<TokenReplacementResult> ReplaceAsync(string text, PluginContext context)
    {
        var parser = new StringParserService();
        parser.RegisterConverter("Key", this.ConvertItem);

        var replacedText = parser.Parse(text, null, ApiTokenDelimiters.Delimiters);

        return Task.FromResult(new TokenReplacementResult()
        {
            Text = replacedText,
        });
    }

    private object? ConvertItem(object? arg)
    {
        var currentBindingChars = arg?.ToString();

        // A null argument resolves to an empty string instead of a lookup.
        if (currentBindingChars == null)
            return string.Empty;

        string keyName;
        // Names already ending in Key, Passphrase or Token, in any letter case, are looked up
        // unchanged.
        if (currentBindingChars.EndsWith("Key", StringComparison.OrdinalIgnoreCase) ||
            currentBindingChars.EndsWith("Passphrase", StringComparison.OrdinalIgnoreCase) ||
            currentBindingChars.EndsWith("Token", StringComparison.OrdinalIgnoreCase))
        {
            keyName = currentBindingChars;
        }
        else
        {
            // Otherwise the suffix is appended, so "Weather" is looked up as "WeatherKey".
            keyName = arg?.ToString() + "Key";
        }

        // An unset variable yields the original argument text, e.g. "Weather", not the suffixed
        // name.
        return Environment.GetEnvironmentVariable(keyName) ?? currentBindingChars;
    }
}
