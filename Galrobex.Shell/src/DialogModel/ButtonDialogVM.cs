/*
 * Turns a mixed list of buttons into ButtonVMs for a dialog. Commands are wrapped, ready ButtonVMs
 * are used as they are, and any other object becomes a button's Header; pressing such a button
 * records the item's position in DialogResult and asks the DialogController to close. Every close
 * request from the controller, whatever its source, is raised again as this model's
 * CloseRequested.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Diagnostics.CodeAnalysis;
using Calcium.DialogModel;
using Calcium.UIModel.Input;
using Galrobex.Shell.Commanding;
using Galrobex.Shell.UI;

namespace Galrobex.Shell.DialogModel;

public class ButtonDialogVM : ShellViewModelBase, IDialogVM
{
    #region Fields

    private readonly int defaultAcceptButtonIndex;
    private readonly DialogController dialogController;

    #endregion
    #region Public properties

    public object Body { get; }

    public ObservableCollection<ButtonVM> Buttons { get; } = new();

    public event EventHandler<CloseRequestedEventArgs>? CloseRequested;

    #endregion

    /// <summary>
    /// Parameterless form builds a sample dialog with two label buttons, "Yes!" at 0 and "No!" at
    /// 1, and a test caption.
    /// </summary>
    [SetsRequiredMembers]
    public ButtonDialogVM()
        : this(new DialogController(), "This is a ButtonDialogVM test body.", new List<object> { "Yes!", "No!" }, "Test caption", 0)
    {}

    #region Constructors

    [SetsRequiredMembers]
    public ButtonDialogVM(DialogController dialogController,
        object body,
        IEnumerable<object> buttons,
        string? caption = null,
        int defaultAcceptButtonIndex = -1)
        : base(() => caption ?? string.Empty)
    {
        this.dialogController = dialogController ?? throw new ArgumentNullException(nameof(dialogController));
        this.defaultAcceptButtonIndex = defaultAcceptButtonIndex;

        // Subscribing here means closes started by the label buttons also come back through
        // DialogControllerOnCloseRequested.
        dialogController.CloseRequested += DialogControllerOnCloseRequested;

        Body = body;
        
        if (buttons is not null)
        {
            int index = 0;
            foreach (object button in buttons)
            {
                ButtonVM vm;

                switch (button)
                {
                    case IUICommand command:
                        vm = new ButtonVM(command);
                        break;
                    case ButtonVM typedVM:
                        vm = typedVM;
                        break;
                    default:
                    {
                        // Each pass of the loop gets its own copy of the index. If the shared
                        // counter were captured instead, every button would report the count
                        // reached at the end of the loop.
                        int indexInClosure = index;

                        vm = new(new UICommand(
                            parameter =>
                            {
                                DialogResult = indexInClosure;
                                dialogController.Close(new CloseRequestedEventArgs(indexInClosure));
                            }))
                        {
                            Header = button
                        };
                        break;
                    }
                }

                Buttons.Add(vm);

                // The counter advances for commands and ButtonVMs too, so a label's result is its
                // position in the whole list. For example, with [command, "OK"] the OK button
                // gives 1.
                index++;
            }
        }

    }
    
    #endregion
    
    private void DialogControllerOnCloseRequested(object? sender, EventArgs e)
    {
        // The event is raised with a null argument, so the index passed to Close is not forwarded;
        // listeners read DialogResult for it.
        CloseRequested?.Invoke(this, new(null));
    }

    /// <summary>
    /// Stays null unless a label button was pressed, because command buttons and ready ButtonVMs
    /// never set it.
    /// </summary>
    public int? DialogResult { get; set; }
}
