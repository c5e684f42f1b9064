/*
 * Abstract root for generator modes; options must be supplied on creation and cannot change
 * afterwards.
 */
using Calcium.ComponentModel;

namespace Galrobex.Platform.Inferencing.GeneratorModel;

public abstract class ModeBase : ObservableBase
{
    protected ModeBase() : base(true)
    {
    }

    public required IGeneratorOptions Options { get; init; }

}
