/*
 * Message view model with Text and a Finished flag, each raising PropertyChanged only on a real
 * change.
 */
using Calcium.UIModel;

namespace Galrobex.Platform.UI;

public partial class EphemeralMessage
{
    bool _finished;
    string? _text;

    public bool Finished
    {
        get => _finished;
        set
        {
            // Both bools are boxed and compared by value, so setting false when it is already
            // false raises nothing.
            if (!Object.Equals(_finished, value))
            {
                _finished = value;
                RaisePropertyChanged(nameof(Finished));
            }
        }
    }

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
