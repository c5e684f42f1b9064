/*
 * String view model for a URL option that starts from the option's Format when no cached text
 * exists.
 */
using Galrobex.Platform.Inferencing.CompletionModel;

namespace Galrobex.Platform.UI;

public class UrlProviderOptionVM : StringOptionVMBase
{
    public UrlProviderOptionVM(UrlOption option, TryGetCachedDelegate tryGetCached, SetCachedDelegate setCached) 
        : base(option, tryGetCached, setCached)
    {
        // Assigning through the setter also writes the format to the cache as this option's value.
        if (string.IsNullOrWhiteSpace(OptionValue))
            OptionValue = option.Format;
    }

    private UrlOption GetUrlOption() => (UrlOption)ProviderOption;
}
