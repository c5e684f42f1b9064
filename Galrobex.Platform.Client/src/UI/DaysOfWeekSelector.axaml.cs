/*
 * Shows a combo box of weekday entries, each drawn by its markup as a check box beside the name.
 * The DaysOfWeek styled property defaults to one shared static list, so every instance without its
 * own value binds to the same list.
 */
using System.Collections.Generic;
using Avalonia;
using Avalonia.Controls;
using Galrobex.Platform.Localizability;

namespace Galrobex.Platform.UI;

public partial class DaysOfWeekSelector :
	UserControl
{
	public DaysOfWeekSelector()
	{
		InitializeComponent();
	}
	
	public IEnumerable< DayOfWeekPair > DaysOfWeek {
		get => GetValue( DaysOfWeekProperty );
		set => SetValue( DaysOfWeekProperty, value );
	}
	
	/// <summary>
	/// Sunday through Saturday map to indices 0 to 6. The names are read once, when the type is
	/// initialized.
	/// </summary>
	private static readonly IEnumerable< DayOfWeekPair > daysOfWeek = [
		new() { Name = SharedResources.Enum_DayOfWeek_Sunday,		Index = 0 },
		new() { Name = SharedResources.Enum_DayOfWeek_Monday,		Index = 1 },
		new() { Name = SharedResources.Enum_DayOfWeek_Tuesday,		Index = 2 },
		new() { Name = SharedResources.Enum_DayOfWeek_Wednesday,	Index = 3 },
		new() { Name = SharedResources.Enum_DayOfWeek_Thursday,		Index = 4 },
		new() { Name = SharedResources.Enum_DayOfWeek_Friday,		Index = 5 },
		new() { Name = SharedResources.Enum_DayOfWeek_Saturday,		Index = 6 },
	];
	
	/// <summary>
	/// Static initializers run in text order, so this must stay below daysOfWeek, or the registered
	/// default would be null.
	/// </summary>
	public static readonly StyledProperty< IEnumerable< DayOfWeekPair > > DaysOfWeekProperty =
		AvaloniaProperty.Register< DaysOfWeekSelector, IEnumerable< DayOfWeekPair > >( nameof( DaysOfWeek ), daysOfWeek );
}
