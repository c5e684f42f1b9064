/*
 * The four kinds of toast; Information and DisplayError are other names for Info and Error.
 */
namespace Galrobex.Shell.DialogModel.ToastModel;

public enum ToastType
{
    Success,
    Info,
    Information = Info,
    Warning,
    Error,
    DisplayError = Error,
}
