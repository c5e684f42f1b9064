/*
 * String view model for a path option, with all editing, caching and validation inherited from
 * StringOptionVMBase.
 */
using Galrobex.Platform.Inferencing.CompletionModel;

namespace Galrobex.Platform.UI;

public class PathProviderOptionVM(PathOption option, TryGetCachedDelegate tryGetCached, SetCachedDelegate setCached) 
    : StringOptionVMBase(option, tryGetCached, setCached)
{
    private PathOption GetPathOption() => (PathOption)ProviderOption;
}
