/*
 * Presents an IUICommand as a bindable button. Each display property prefers a locally set value,
 * then falls back to the command, then to a fixed default when neither exists. The view model
 * subscribes to the command's PropertyChanged and re-raises each change under its own property
 * name, so bindings on Header, Enabled, IconColor and the rest refresh when the command changes.
 * Swapping Command through the property, the IAttachObject methods or Dispose moves that
 * subscription. A click raises Click first, then runs the command with CommandParameter if it can
 * execute.
 */
using Avalonia.Media;
using Calcium;
using Calcium.ComponentModel;
using Calcium.UIModel.Input;
using System;
using System.ComponentModel;
using System.Reflection;
using System.Windows.Input;

namespace Galrobex.Shell.Commanding;

/// <summary>
/// A viewmodel for rendering a button which invokes an <see cref="ICommand"/>.
/// </summary>
[System.Reflection.Obfuscation(Exclude = true, Feature = "renaming", ApplyToMembers = true)]
public class ButtonVM : ObservableBase, IDisposable, Calcium.ComponentModel.IAttachObject<Calcium.UIModel.Input.IUICommand>
{
    #region Constructor

    /// <summary>
    /// Ctor
    /// </summary>
    public ButtonVM(IUICommand command)
        : base(true)
    {
        // The field is assigned directly, so construction raises no Command change notification,
        // and the subscription is then made by hand.
        this.command = AssertArg.IsNotNull(command, nameof(command));
        ConnectCommand(command);
    }

    /// <summary>
    /// Ctor
    /// </summary>
    public ButtonVM()
        : base(true)
    {
    }

    private void ConnectCommand(IUICommand? newCommand)
    {
        if (newCommand is INotifyPropertyChanged commandNotify)
        {
            // Removing before adding means that connecting the same command twice never leaves two
            // handlers that would re-raise each notification twice.
            commandNotify.PropertyChanged -= HandleCommandPropertyChanged;
            commandNotify.PropertyChanged += HandleCommandPropertyChanged;
        }
    }

    private void DisconnectCommand(IUICommand? oldCommand)
    {
        if (oldCommand is INotifyPropertyChanged commandNotify)
        {
            commandNotify.PropertyChanged -= HandleCommandPropertyChanged;
        }
    }

    #endregion

    #region Command

    private IUICommand? command;
    /// <summary>
    /// The command that will invoke the <see cref="Click"/> event.
    /// </summary>
    public IUICommand? Command
    {
        get { return command; }
        set
        {
            var oldCommand = command;
            // Only a successful assignment moves the subscription from the old command to the new
            // one; either side may be null.
            if (Set(ref command, value) == AssignmentResult.Success)
            {
                DisconnectCommand(oldCommand);
                ConnectCommand(value);
            }
        }
    }

    private object? commandParameter;
    public object? CommandParameter 
    {
        get { return commandParameter; }
        set { Set(ref commandParameter, value); }
    }

    /// <summary>
    /// Translates command property names to this class's names: a Text change is reported as
    /// Header, and IconColor, Shortcut and IconStyle come from IStyleableCommand.
    /// </summary>
    private void HandleCommandPropertyChanged(object? sender, PropertyChangedEventArgs e)
    {
        switch (e.PropertyName)
        {
            case nameof(IUICommand.Visible):
                OnPropertyChanged(nameof(Visible));
                break;
            case nameof(IUICommand.Enabled):
                OnPropertyChanged(nameof(Enabled));
                break;
            case nameof(IUICommand.IconCharacter):
                OnPropertyChanged(nameof(IconCharacter));
                break;
            case nameof(Commanding.IStyleableCommand.IconColor):
                OnPropertyChanged(nameof(IconColor));
                break;
            case nameof(IUICommand.Text):
                OnPropertyChanged(nameof(Header));
                break;
            case nameof(IUICommand.IsChecked):
                OnPropertyChanged(nameof(IsChecked));
                break;
            case nameof(Commanding.IStyleableCommand.Shortcut):
                OnPropertyChanged(nameof(Shortcut));
                break;
            case nameof(Commanding.IStyleableCommand.IconStyle):
                OnPropertyChanged(nameof(IconStyle));
                break;
            default:
                // A null or empty name means every property changed, so it is passed on as an
                // empty name to refresh all bindings; other unrecognized names are dropped.
                if (string.IsNullOrEmpty(e.PropertyName))
                {
                    OnPropertyChanged(string.Empty);
                }
                break;
        }
    }

    #endregion

    #region Header

    private object? header;
    public object? Header
    {
        // Priority is HeaderFunc's result, then the stored header, then the command's Text. A
        // HeaderFunc that returns null also falls through, so with header unset such a func shows
        // Command.Text.
        get => HeaderFunc?.Invoke() ?? header ?? Command?.Text;
        set { Set(ref header, value); }
    }

    private Func<object?>? headerFunc;
    public Func<object?>? HeaderFunc
    {
        get => headerFunc;
        set { Set(ref headerFunc, value); }
    }

    #endregion

    #region Icon

    private string? iconCharacter;
    /// <summary>
    /// The text character which chosen from an icon font will render this button's icon.
    /// </summary>
    public string? IconCharacter
    {
        get { return iconCharacter ?? Command?.IconCharacter; }
        set { Set(ref iconCharacter, value); }
    }

    private string? iconFont;
    /// <summary>
    /// The font family to use when rendering the <see cref="IconCharacter"/>.
    /// </summary>
    public string? IconFont
    {
        get { return iconFont ?? Command?.IconFont; }
        set { Set(ref iconFont, value); }
    }

    #endregion

    #region Visible

    bool? visible;
    /// <summary>
    /// Whether the button is currently visible for rendering.
    /// </summary>
    public bool Visible
    {
        // An explicit value wins over the command's Visible; with neither set, the button is
        // visible.
        get { return visible ?? command?.Visible ?? true; }
        set { Set(ref visible, value); }
    }

    #endregion

    #region Enabled

    bool? enabled;
    /// <summary>
    /// Whether the button is currently enabled for editing.
    /// </summary>
    public bool Enabled
    {
        // Same fallback as Visible: the local value, then the command, then true.
        get { return enabled ?? command?.Enabled ?? true; }
        set { Set(ref enabled, value); }
    }

    #endregion

    #region IsChecked

    bool? isChecked;
    /// <summary>
    /// Whether the button is currently toggled on (equivalent to WindowsForms CheckState == Indertermnate).
    /// </summary>
    public bool IsChecked
    {
        get { return isChecked ?? command?.IsChecked ?? false; }
        set { Set(ref isChecked, value); }
    }

    #endregion

    #region Shortcut
    
    private string? shortcut;
    /// <summary>
    /// The key combination that will trigger this button's command. If this button is within a menu, the shortcut
    /// text will be right-aligned.
    /// </summary>
    public string? Shortcut
    { 
        // Only commands implementing IStyleableCommand supply a shortcut; others yield null unless
        // one is set here.
        get => shortcut ?? (command as IStyleableCommand)?.Shortcut; 
        set => Set(ref shortcut, value);
    }
    
    #endregion

    #region IconColor

    private string? iconColorHex;
    public string? IconColorHex
    {
        get { return iconColorHex ?? (Command as IStyleableCommand)?.IconColor; }
        set { Set(ref iconColorHex, value); }
    }

    public Color IconColor
    {
        get
        {
            var hex = IconColorHex;
            // Falls back to white when no hex is available or parsing fails: "#FF8800" gives that
            // colour, while "oops" gives Colors.White.
            return hex != null && Color.TryParse(hex, out Color icoClr) ? icoClr : Colors.White;
        }
    }

    #endregion
    
    #region IconStyle

    private int iconStyle;
    /// <summary>
    /// An implementation-specific style indicator
    /// </summary>
    public int IconStyle
    {
        get
        {
            // Zero means unset here, so a local zero can never override the command. With
            // iconStyle 0 and a command style of 2, the result is 2; with iconStyle 3, it is 3
            // regardless of the command.
            return iconStyle == 0 ? (command as IStyleableCommand)?.IconStyle ?? 0 : iconStyle;
        }
        set
        {
            Set(ref iconStyle, value);
        }
    }

    #endregion
    
    #region Ranking

    private ButtonRanking? ranking;

    /// <summary>
    /// Sets the ranking of the button. This value can be greater than 3 and less than 0; custom styling
    /// in the container should dictate how buttons are visually emphasized.
    /// </summary> 
    public ButtonRanking? Ranking
    {
        get { return ranking; }
        set { Set(ref ranking, value); }
    }
    #endregion

    #region IDisposable Implementation

    public void Dispose()
    {
        Dispose(true);
        GC.SuppressFinalize(this);
    }

    protected virtual void Dispose(bool disposing)
    {
        if (disposing)
        {
            // Unsubscribes so the command's events no longer reach this object, then clears the
            // field directly without raising a Command change.
            if (command != null)
            {
                DisconnectCommand(command);
                command = null;
            }
        }
    }

    #endregion

    #region Click Event

    /// <summary>
    /// Event raised when the button is clicked.
    /// </summary>
    public event EventHandler<EventArgs>? Click;

    /// <summary>
    /// Invoked when the button is clicked by the user
    /// </summary>
    /// <param name="e"></param>
    protected virtual void OnClick(EventArgs e)
    {
        // Click subscribers run before the command. The command then executes only when CanExecute
        // with CommandParameter returns true; with no command, the null-conditional comparison is
        // false and nothing runs.
        Click?.Invoke(this, e);

        //Handle command execution here to ensure the command is executed on the correct UI thread (if on UAP, the command

        //execution may need to occur on the UI thread so we let the ButtonVM execute the command).
        if (command?.CanExecute(CommandParameter) == true)
        {
            command?.Execute(CommandParameter);
        }
    }

    public void PerformClick()
    {
        OnClick(EventArgs.Empty);
    }

    IUICommand Calcium.ComponentModel.IAttachObject<IUICommand>.DetachObject()
    {
        // Returns the current command and clears it through the property, so the subscription is
        // removed and a change is raised.
        var detached = command;
        this.Command = null;
        return detached;
    }

    IUICommand Calcium.ComponentModel.IAttachObject<IUICommand>.GetObject()
    {
        return command;
    }

    void Calcium.ComponentModel.IAttachObject<IUICommand>.AttachObject(IUICommand item)
    {
        this.Command = item;
    }

    #endregion
}
