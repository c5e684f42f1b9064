/*
 * Outcome while a tree cell edit is ending: committed, value 0, or cancelled.
 */
namespace Galrobex.Platform.UI;

public enum TreeCellEditEndingResult
{
	Committed,
	Cancelled,
}
