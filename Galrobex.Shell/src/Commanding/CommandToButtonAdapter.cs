/*
 * Builds a read-only, observable list of ButtonVM that follows a command collection, creating one
 * button per command through Calcium's adaptive collection.
 */
using Calcium.Collections;
using Calcium.UIModel.Input;
using System.Collections.Generic;
using System.Collections.ObjectModel;

namespace Galrobex.Shell.Commanding;

internal class CommandToButtonAdapter
{
    public ReadOnlyObservableCollection<ButtonVM> Buttons { get; }

    private readonly Dictionary<IUICommand, ButtonVM> buttonDictionary = new Dictionary<IUICommand, ButtonVM>();

    public CommandToButtonAdapter(ReadOnlyObservableCollection<IUICommand> commands)
    {
        var adaptiveCollection = new ReadOnlyAdaptiveCollection<ButtonVM, IUICommand>(commands, CreateButton);
        Buttons = adaptiveCollection.ReadOnlyObservableCollection;
    }

    private ButtonVM CreateButton(IUICommand command)
    {
        // Buttons are cached per command, so a command seen before maps back to the same ButtonVM
        // instead of a fresh one.
        if (buttonDictionary.TryGetValue(command, out var button))
        {
            return button;
        }

        button = new ButtonVM(command);
        buttonDictionary[command] = button;
        return button;
    }
}
