/*
 * String view model for a query option, with all editing, caching and validation inherited from
 * StringOptionVMBase.
 */
using Galrobex.Platform.Inferencing.CompletionModel;

namespace Galrobex.Platform.UI;

public class QueryProviderOptionVM(QueryOption option, TryGetCachedDelegate tryGetCached, SetCachedDelegate setCached) 
    : StringOptionVMBase(option, tryGetCached, setCached)
{
    private QueryOption GetQueryOption() => (QueryOption)ProviderOption;
}
