/*
 * Chat message view model holding one bindable Text value that raises PropertyChanged only when
 * the text actually changes.
 */
using Calcium.UIModel;

namespace Galrobex.Platform.UI;

public partial class ChatMessage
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
