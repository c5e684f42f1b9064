/*
 * Pairs a weekday index with its display name, and both are required on creation.
 */
namespace Galrobex.Platform.UI;

public class DayOfWeekPair
{
	public required int			Index { get; set; }
	public required string	Name  { get; set; }
}
