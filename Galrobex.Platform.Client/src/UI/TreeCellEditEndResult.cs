/*
 * Outcome of a finished tree cell edit: committed, value 0, or cancelled.
 */
namespace Galrobex.Platform.UI;

public enum TreeCellEditEndResult
{
	Committed,
	Cancelled,
}
