/*
 * Gives the platform an ObservableBase subtype whose parameterless constructor always passes true
 * to the base.
 */
using Calcium.ComponentModel;

namespace Galrobex.Platform.UI
{
    public class ObservableBaseEx : ObservableBase
    {
        public ObservableBaseEx() : base(true) { }
    }
}
