/*
 * Builds the per-space item menu as one ellipsis-headed submenu that holds the delete command.
 * BuildMenus runs on every Populate, and menusBuiltGate decides whether the submenu is added to
 * SpaceItemMenu again.
 */
using Calcium.UIModel.Input;
using Galrobex.Shell.Commanding.MenuModel;

namespace Galrobex.Platform.UI;

partial class SpaceSelectorVM
{
	private static readonly string horizontalEllipsis = "…";

	private void BuildMenus()
	{
		// SpaceItemMenu:

		if (menusBuiltGate.IsOpen() == false)
		{
			return;
		}

		var rootTripleDotMenu = new MenuVM
		{
			HeaderFunc = () => horizontalEllipsis,
		};
		rootTripleDotMenu.Items.Add(new MenuItemVM(DeleteSpaceCommand));

		SpaceItemMenu.Items.Add(rootTripleDotMenu);
	}

	/// <summary>
	/// This is get-only; BuildMenus adds to its Items instead of replacing it.
	/// </summary>
	public MenuVM SpaceItemMenu { get; } = new MenuVM();

	private MenuVM mainMenu = new MenuVM();
	public MenuVM MainMenu
	{
		get => mainMenu;
		set => Set(ref mainMenu, value);
	}

	private class Menus
	{
		private readonly SpaceSelectorVM owner;

		public Menus(SpaceSelectorVM owner)
		{
			this.owner = owner ?? throw new ArgumentNullException(nameof(owner));
		}

		public MenuVM RootMenu { get; } = new MenuVM
		{
			HeaderFunc = () => "⋮",
		};
	}
}
