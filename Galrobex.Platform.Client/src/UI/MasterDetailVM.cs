/*
 * Wraps an inner view model as a clickable entry. Its ShowCommand publishes a request asking the
 * shell to show the inner view model, keyed by the inner view model's Id and the given kind id.
 */
using Calcium.Messaging;
using Material.Icons;
using Galrobex.Shell;
using Galrobex.Shell.UI;

namespace Galrobex.Platform.UI;

public class MasterDetailVM<TInnerVM> : ShellViewModelBase where TInnerVM : ShellViewModelBase
{
	public required TInnerVM InnerVM { get; init; }

	public required Guid ViewModelKindId { get; init; }

    /// <summary>
    /// Created on first access and then cached in showCommand.
    /// </summary>
    public Calcium.UIModel.Input.UICommand ShowCommand => showCommand ?? (showCommand = new(Show)
    {
        IconCharacterFunc = _ => MaterialIconKind.Settings.ToString(),
    });
	private Calcium.UIModel.Input.UICommand showCommand;

	private void Show(object obj)
	{
		if (UIEnvironment.DesignTime) { return; }

		// CreateViewModel returns the existing InnerVM, so repeated clicks always request the same
		// instance.
		var msg = new ShowViewModelRequest
		{
			CreateViewModel = () => InnerVM,
			ViewModelId = InnerVM.Id,
			ViewModelKindId = ViewModelKindId,
		};

		this.Messenger.PublishOnThreadPool(msg);
	}
}
