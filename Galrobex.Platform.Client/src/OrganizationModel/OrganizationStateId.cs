/*
 * Whether an organization is in use.
 */
namespace Galrobex.Platform.OrganizationModel;

public enum OrganizationStateId : byte
{
    Enabled = 1,
    Disabled = 2,
}
