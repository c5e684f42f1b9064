/*
 * Empty message asking AuthenticationService to show the sign-in dialog.
 */
namespace Galrobex.Platform.IdentityManagement.Authentication;

public sealed class ShowSignInDialogMessage
{
    public ShowSignInDialogMessage()
    {
    }
}
