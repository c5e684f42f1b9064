/*
 * Chat screen state: the message list, the selected message, the prompt being typed and the
 * command that sends it.
 */
using System;
using Calcium.Collections;
using Calcium.UIModel;
using Calcium.UIModel.Input;
using Galrobex.Platform.Inferencing;

namespace Galrobex.Platform.UI;

public partial class ChatVM
{
    ObservableList<IChatMessage>? _messages;
    IChatMessage? _selectedMessage;
    string? _prompt;
    ActionCommand? _sendMessageCommand;

    public ObservableList<IChatMessage>? Messages
    {
        // There is no setter. The list reference is assigned through _messages, which raises no
        // Messages change here.
        get => _messages;
    }

    public IChatMessage? SelectedMessage
    {
        get => _selectedMessage;
        set
        {
            // The IChatMessage implementation's Equals decides whether reselecting counts as a
            // change.
            if (!Equals(_selectedMessage, value))
            {
                _selectedMessage = value;
                RaisePropertyChanged(nameof(SelectedMessage));
            }
        }
    }

    public string? Prompt
    {
        get => _prompt;
        set
        {
            if (!Object.Equals(_prompt, value))
            {
                _prompt = value;
                RaisePropertyChanged(nameof(Prompt));
            }
        }
    }

    public ActionCommand SendMessageCommand
    {
        get => _sendMessageCommand!;
    }
}
