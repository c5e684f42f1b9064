/*
 * Holds a bindable Name that raises PropertyChanged only when the text changes. An identical
 * string is ignored.
 */
using Calcium.UIModel;
using Galrobex.Platform.TypeSystem;

namespace Galrobex.Platform.UI;

public partial class DayOfWeekPair
{
    string _name;
    public string Name
    {
        get => _name;
        set
        {
            if (!Object.Equals(_name, value))
            {
                _name = value;
                RaisePropertyChanged(nameof(Name));
            }
        }
    }
}
