/*
 * Sign-in form state: the username-or-email and password entered, the form's buttons, and commands
 * for signing in and for going to registration.
 */
#nullable enable

using System.Collections.ObjectModel;
using Calcium;
using Calcium.UIModel;
using Calcium.UIModel.Input;
using Galrobex.Shell.Commanding;

namespace Galrobex.Platform.UI;

public partial class AuthenticationVM
{
    string? _usernameOrEmail;
    string? _password;
    ObservableCollection<ButtonVM>? _buttons;

    AsyncUICommand? _signInCommand;
    UICommand? _navigateToRegistrationViewCommand;

    public string? UsernameOrEmail
    {
        get => _usernameOrEmail;
        set
        {
            if (!Object.Equals(_usernameOrEmail, value))
            {
                _usernameOrEmail = value;
                RaisePropertyChanged(nameof(UsernameOrEmail));
            }
        }
    }

    public string? Password
    {
        get => _password;
        set
        {
            // Each text setter compares content ordinally, so changing "a" to "A" raises
            // PropertyChanged but retyping the same text does not.
            if (!Object.Equals(_password, value))
            {
                _password = value;
                RaisePropertyChanged(nameof(Password));
            }
        }
    }

    public ObservableCollection<ButtonVM>? Buttons
    {
        get => _buttons;
        // The setter is private, so only code inside AuthenticationVM can replace the button list.
        private set
        {
            if (!Object.Equals(_buttons, value))
            {
                _buttons = value;
                RaisePropertyChanged(nameof(Buttons));
            }
        }
    }

    /// <summary>
    /// Both command getters return their fields through !, which only suppresses the nullable
    /// warning. An unassigned field reads as null.
    /// </summary>
    public AsyncUICommand SignInCommand
    {
        get => _signInCommand!;
    }

    public UICommand NavigateToRegistrationViewCommand
    {
        get => _navigateToRegistrationViewCommand!;
    }
}
