/*
 * Empty observable view model type for button strips; all its behavior comes from ObservableBase.
 */
using Calcium.ComponentModel;

namespace Galrobex.Shell.Commanding;

public class ButtonStripVM : ObservableBase
{
}
