/*
 * Body and header options pass their typed option to StringOptionVMBase, and each private getter
 * casts ProviderOption back to the type its constructor accepted, so the cast holds.
 */
using Galrobex.Platform.Inferencing.CompletionModel;
using Galrobex.Platform.ModelManagement.CollectionMessages;
using System.Diagnostics.CodeAnalysis;

namespace Galrobex.Platform.UI;

public class BodyProviderOptionVM : StringOptionVMBase
{
    public BodyProviderOptionVM(BodyOption option, TryGetCachedDelegate tryGetCached, SetCachedDelegate setCached)
        : base(option, tryGetCached, setCached)
    {
    }

    private BodyOption GetBodyOption() => (BodyOption)this.ProviderOption;
}

public class HeaderProviderOptionVM : StringOptionVMBase
{
    public HeaderProviderOptionVM(HeaderOption option, TryGetCachedDelegate tryGetCached, SetCachedDelegate setCached)
        : base(option, tryGetCached, setCached)
    {
    }

    private HeaderOption GetHeaderOption() => (HeaderOption)this.ProviderOption;
}
