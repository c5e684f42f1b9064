/*
 * View model for invitation details; its Populate override loads nothing.
 */
namespace Galrobex.Platform.UI;

public class InvitationDetailVM : VMAdvancedBase
{
    protected override void Populate()
    {
    }
}
