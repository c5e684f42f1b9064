/*
 * System error message view model with a bindable Text property that notifies only when the text
 * content changes.
 */
using Calcium.UIModel;

namespace Galrobex.Platform.UI;

public partial class SystemErrorMessage
{
    string? _text;

    public string? Text
    {
        get => _text;
        set
        {
            if (!Object.Equals(_text, value))
            {
                _text = value;
                RaisePropertyChanged(nameof(Text));
            }
        }
    }
}
