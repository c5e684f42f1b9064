/*
 * Abstract root for generator sources, observable so that subclasses can report property changes.
 */
using Calcium.ComponentModel;

namespace Galrobex.Platform.Inferencing.GeneratorModel;

public abstract class GeneratorSourceBase : ObservableBase
{
    protected GeneratorSourceBase() : base(true)
    {
    }
}
