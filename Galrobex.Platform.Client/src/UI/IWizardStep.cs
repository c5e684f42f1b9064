/*
 * Wizard step that checks asynchronously whether it may proceed and offers a next command.
 */
using Calcium.UIModel.Input;

namespace Galrobex.Platform.UI;

public interface IWizardStep
{
    Task<bool> CanProceedAsync();
    AsyncUICommand NextCommand { get; }
}
