/*
 * Holds the confirmation code entered after registration and a command that navigates back to the
 * registration view.
 */
using Calcium;
using Calcium.UIModel;
using Calcium.UIModel.Input;

namespace Galrobex.Platform.UI;

public partial class RegistrationConfirmationVM
{
    string? _confirmationCode;
    UICommand? _navigateToRegistrationViewCommand;

    public string? ConfirmationCode
    {
        get => _confirmationCode;
        set
        {
            if (!Object.Equals(_confirmationCode, value))
            {
                _confirmationCode = value;
                RaisePropertyChanged(nameof(ConfirmationCode));
            }
        }
    }

    public UICommand NavigateToRegistrationViewCommand
    {
        // Returns null until _navigateToRegistrationViewCommand is assigned. The ! only hides the
        // warning.
        get => _navigateToRegistrationViewCommand!;
    }
}
