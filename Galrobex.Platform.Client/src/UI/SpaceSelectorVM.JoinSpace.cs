/*
 * Adds a join-space command with a link icon. Its availability check always returns false, so the
 * command stays disabled and its handler cannot be invoked through it.
 */
using Calcium.MissingTypes.System.Windows.Input;
using Calcium.UIModel.Input;
using Galrobex.Platform.Localizability;
using Material.Icons;

namespace Galrobex.Platform.UI;

public partial class SpaceSelectorVM
{
	private AsyncUICommand? joinSpaceCommand;

	public AsyncUICommand JoinSpaceCommand => joinSpaceCommand ??= new AsyncUICommand(
		JoinSpaceAsync, CanJoinSpaceAsync)
	{
		IconCharacter = MaterialIconKind.LinkVariant.ToString(),
		TextFunc = _ => Task.FromResult(ClientResources.SpaceSelector_JoinSpace_Title)
	};

	private Task<bool> CanJoinSpaceAsync(object? arg)
	{
		return Task.FromResult(false);
	}

	private async Task JoinSpaceAsync(object? obj)
	{
	}
}
