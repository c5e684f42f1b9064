/*
 * Supplies a title and an icon kind for a UI section through delegates that are called on every
 * read, so the values are computed fresh each time rather than stored. This class raises no
 * property change for them, so bindings only see new values when they read again.
 */
using Calcium;
using Material.Icons;

namespace Galrobex.Platform.UI;

/// <summary>
/// View Model class for displaying region items as desired sections within a UI element.
/// </summary>
public class RegionItemHeader : ObservableBaseEx
{
	private readonly Func< string >			getTitle;
	private readonly Func< MaterialIconKind >	getIconKind;

	public RegionItemHeader( Func< string > getTitle, Func< MaterialIconKind > getIconKind )
	{
		this.getTitle		= AssertArg.IsNotNull( getTitle,		nameof( getTitle ) );
		this.getIconKind	= AssertArg.IsNotNull( getIconKind, nameof( getIconKind ) );
	}

	/// <summary>
	/// View header to display for a region item.
	/// </summary>
	public string? Title => getTitle();

	/// <summary>
	/// Icon to display alongside the title for a region item.
	/// </summary>
	public MaterialIconKind MaterialIconKind => getIconKind();

	/// <summary>
	/// Returns the same title, so lists that display items by ToString show the header's title.
	/// </summary>
	public override string ToString() => getTitle()!;
}
