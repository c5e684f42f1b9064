/*
 * Builds a dialog view model from a body, an optional caption, an image and a flag set of standard
 * buttons, with one button view model per set flag. Each button's command stores its result in
 * DialogResult and then asks the shared DialogController to close, passing that result in a
 * CloseRequestedEventArgs. The controller's CloseRequested event is relayed as this object's
 * CloseRequested, so a view listens here rather than on the controller.
 */
using System.Collections.ObjectModel;
using System.Diagnostics.CodeAnalysis;
using Calcium;
using Calcium.DialogModel;
using Calcium.UIModel.Input;
using Galrobex.Shell.Commanding;

namespace Galrobex.Shell.UI;

public class CommonDialogVM : ShellViewModelBase, IDialogVM
{
    private readonly DialogController dialogController;


    public object Body { get; }

    public ObservableCollection<ButtonVM> Buttons { get; }

    public DialogImage DialogImage { get; private set; }

    public DialogResult DialogResult { get; set; } = DialogResult.None;


    public event EventHandler<CloseRequestedEventArgs>? CloseRequested;

    /// <summary>
    /// Design-time constructor: it supplies a new controller, a sample body and caption, a single
    /// OK button and the Info image.
    /// </summary>
    [SetsRequiredMembers]
    public CommonDialogVM() : this(new DialogController(), "This is a CommonDialogVM test body.", "Test caption",
        DialogButton.OK, DialogImage.Info)
    {
    }

#pragma warning disable CS8618 // Non-nullable field must contain a value when exiting constructor.
    internal CommonDialogVM(DialogController dialogController,
#pragma warning restore CS8618 // Non-nullable field must contain a value when exiting constructor.
        object body,
        string? caption,
        DialogButton dialogButtons,
        DialogImage dialogImage)
    {
        this.dialogController = dialogController;
        // Any close made through this controller is raised again as CloseRequested on this view
        // model.
        this.dialogController.CloseRequested += this.DialogControllerOnCloseRequested;

        this.Body = body;
        this.DialogImage = dialogImage;

        // A null caption leaves Title as it already was.
        if (caption != null)
        {
            this.TitleFunc = () => caption;
        }

        this.Buttons = [];


        // Buttons are always added in this fixed order: OK, Cancel, Yes, No, Abort, Retry, Ignore,
        // Help. For example, OK|Cancel gives OK (Positive) and then Cancel (Negative).
        if (dialogButtons.IsSet(DialogButton.OK))
        {
            var info = new ButtonInfo(DialogResult.OK.ToString(), DialogResult.OK);

            AddButton(info, ButtonRanking.Positive);
        }

        if (dialogButtons.IsSet(DialogButton.Cancel))
        {
            var info = new ButtonInfo(DialogResult.Cancel.ToString(), DialogResult.Cancel);

            AddButton(info, ButtonRanking.Negative);
        }

        if (dialogButtons.IsSet(DialogButton.Yes))
        {
            var info = new ButtonInfo(DialogResult.Yes.ToString(), DialogResult.Yes);

            AddButton(info, ButtonRanking.Positive);
        }

        if (dialogButtons.IsSet(DialogButton.No))
        {
            var info = new ButtonInfo(DialogResult.No.ToString(), DialogResult.No);

            AddButton(info, ButtonRanking.Negative);
        }

        if (dialogButtons.IsSet(DialogButton.Abort))
        {
            var info = new ButtonInfo(DialogResult.Abort.ToString(), DialogResult.Abort);

            AddButton(info, ButtonRanking.Negative);
        }

        if (dialogButtons.IsSet(DialogButton.Retry))
        {
            var info = new ButtonInfo(DialogResult.Retry.ToString(), DialogResult.Retry);

            AddButton(info, ButtonRanking.Positive);
        }

        // Ignore and Help get no ranking, so their Ranking stays null.
        if (dialogButtons.IsSet(DialogButton.Ignore))
        {
            var info = new ButtonInfo(DialogResult.Ignore.ToString(), DialogResult.Ignore);

            AddButton(info);
        }

        if (dialogButtons.IsSet(DialogButton.Help))
        {
            var info = new ButtonInfo(DialogResult.Help.ToString(), DialogResult.Help);
            AddButton(info);
        }

        // Ends the constructor, so the local function below is reached only through its calls.
        return;

        void AddButton(ButtonInfo info, ButtonRanking? ranking = default)
        {
            // The lambda captures its own info, so each button reports its own result.
            // DialogResult is set before Close, so close handlers can already read the result.
            var b = new ButtonVM(new UICommand(_ =>
            {
                DialogResult dr = info.Result;

                this.DialogResult = dr;

                this.dialogController.Close(new CloseRequestedEventArgs(dr));
            }))
            {
                Header = info.Header,
                Ranking = ranking,
            };
            this.Buttons.Add(b);
        }
    }

    private void DialogControllerOnCloseRequested(object? sender, EventArgs e)
    {
        // Event args of any other type are replaced with a new CloseRequestedEventArgs, so
        // subscribers always get that type.
        var evtArgs = e as CloseRequestedEventArgs ?? new CloseRequestedEventArgs();

        this.CloseRequested?.Invoke(this, evtArgs);
    }


    /// <summary>
    /// Holds one button's header, which is the result's enum name such as "OK", along with its
    /// result.
    /// </summary>
    private class ButtonInfo
    {
        public ButtonInfo(object header, DialogResult result, bool primary = false)
        {
            this.Header = header;
            this.Result = result;
            this.Primary = primary;
        }

        public object Header { get; private set; }

        public DialogResult Result { get; private set; }

        public bool Primary { get; private set; }
    }
}
