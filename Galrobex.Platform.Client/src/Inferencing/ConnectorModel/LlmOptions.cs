/*
 * Observable options for a language model. The maximum token count starts at 4000, and changes to
 * it go through Set.
 */
using System.Reflection;
using Calcium.ComponentModel;

namespace Galrobex.Platform.Inferencing.ConnectorModel;

[Obfuscation(ApplyToMembers = true, Exclude = true, Feature = "renaming")]
internal class LlmOptions : ObservableBase
{
    public LlmOptions() : base(true)
    {
    }

    public int TokensMax
    {
        get => tokensMax;
        set => Set(ref tokensMax, value);
    }

    private int tokensMax = 4000;
}
