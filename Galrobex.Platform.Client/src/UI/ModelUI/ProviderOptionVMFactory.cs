/*
 * Picks the view model class that matches the runtime type of a provider option and passes both
 * cache delegates through unchanged.
 */
using System;
using Galrobex.Platform.Inferencing.CompletionModel;

namespace Galrobex.Platform.UI.ModelUI
{
    internal static class ProviderOptionVMFactory
    {
        public static IProviderOptionItem Create(IOptionItem option, TryGetCachedDelegate tryGetCached, SetCachedDelegate setCached)
        {
            // Arms are tried top to bottom and the first matching type wins, so a derived option
            // type must come before its base to get its own view model. Any other type throws
            // NotSupportedException naming the type.
            return option switch
            {
                UrlOption urlOption => new UrlProviderOptionVM(urlOption, tryGetCached, setCached),
                HeaderOption headerOption => new HeaderProviderOptionVM(headerOption, tryGetCached, setCached),
                BodyOption bodyOption => new BodyProviderOptionVM(bodyOption, tryGetCached, setCached),
                PathOption pathOption => new PathProviderOptionVM(pathOption, tryGetCached, setCached),
                QueryOption queryOption => new QueryProviderOptionVM(queryOption, tryGetCached, setCached),
                OneOfOption oneOfOption => new OneOfProviderOptionVM(oneOfOption, tryGetCached, setCached),
                _ => throw new NotSupportedException("Unsupported option type: " + option.GetType().Name)
            };
        }
    }
}
