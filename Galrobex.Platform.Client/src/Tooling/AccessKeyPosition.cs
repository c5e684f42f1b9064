/*
 * Chooses the first or second position for an access key, starting at 0.
 */
namespace Galrobex.Platform.Tooling;

public enum AccessKeyPosition
{
	First = 0,
	Second = 1,
}
