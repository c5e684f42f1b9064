/*
 * Registration form state: username, email address, given name, surname and password, the form's
 * buttons, and commands that navigate to the sign-in view or to confirmation. Every text setter
 * raises PropertyChanged for its own property only, and only when the value differs.
 */
using System.Collections.ObjectModel;
using Calcium;
using Calcium.UIModel;
using Calcium.UIModel.Input;
using Galrobex.Shell.Commanding;

namespace Galrobex.Platform.UI;

public partial class RegistrationVM
{
    string? _username;
    string? _emailAddress;
    string? _givenName;
    string? _surname;
    string? _password;
    ObservableCollection<ButtonVM>? _buttons;

    UICommand? _navigateToAuthenticationViewCommand;
    UICommand? _navigateToConfirmCommand;

    public string? Username
    {
        get => _username;
        set
        {
            // Object.Equals on strings is an ordinal, case-sensitive comparison. So changing "Ann"
            // to "ann" raises a change, and so does changing null to empty text.
            if (!Object.Equals(_username, value))
            {
                _username = value;
                RaisePropertyChanged(nameof(Username));
            }
        }
    }

    public string? EmailAddress
    {
        get => _emailAddress;
        set
        {
            if (!Object.Equals(_emailAddress, value))
            {
                _emailAddress = value;
                RaisePropertyChanged(nameof(EmailAddress));
            }
        }
    }

    public string? GivenName
    {
        get => _givenName;
        set
        {
            if (!Object.Equals(_givenName, value))
            {
                _givenName = value;
                RaisePropertyChanged(nameof(GivenName));
            }
        }
    }

    public string? Surname
    {
        get => _surname;
        set
        {
            if (!Object.Equals(_surname, value))
            {
                _surname = value;
                RaisePropertyChanged(nameof(Surname));
            }
        }
    }

    public string? Password
    {
        get => _password;
        set
        {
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
        // The setter is private, so only RegistrationVM itself can swap the button list. Lists are
        // compared by reference, so a new list instance always raises.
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
    /// Both navigation command getters return their fields through !, which only silences the
    /// nullable warning. An unassigned field reads as null.
    /// </summary>
    public UICommand NavigateToAuthenticationViewCommand
    {
        get => _navigateToAuthenticationViewCommand!;
    }

    public UICommand NavigateToConfirmCommand
    {
        get => _navigateToConfirmCommand!;
    }
}
