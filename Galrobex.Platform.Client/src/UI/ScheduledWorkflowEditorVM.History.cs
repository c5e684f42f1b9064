/*
 * Adds the toolbar's History command, which asks the shell to open a ScheduleHistoryVM for this
 * workflow's schedule item. The command is unavailable while the editor is busy, and the history
 * view's title follows the item's title as it changes.
 */
using Calcium;
using Calcium.Messaging;
using Calcium.UIModel;
using Calcium.UIModel.Input;
using Material.Icons;
using Galrobex.ComponentModel;
using Galrobex.Platform.Localizability;
using Galrobex.Shell;
using Galrobex.Shell.Localizability;
using Galrobex.Shell.Localizability.LocalizedResources;
using Galrobex.Shell.UI;
using Galrobex.Shell.UI.ComponentModel;

namespace Galrobex.Platform.UI;

public partial class ScheduledWorkflowEditorVM
{
	/// <summary>
	/// Created lazily on first access, which the constructor's toolbar setup triggers.
	/// </summary>
	public AsyncUICommand ShowHistoryCommand => showHistoryCommand ??= new AsyncUICommand(ShowHistoryAsync,
		CanShowHistoryAsync)
	{
		IconCharacter = MaterialIconKind.History.ToString(),
		TextFunc = _ => Task.FromResult(ShellResources.History_Title)
	};

	private Task<bool> CanShowHistoryAsync(object arg)
	{
		try
		{
			var originalCheckResult = true;
			// The result equals !Busy; any exception is returned as a faulted task instead of
			// being thrown.
			return Task.FromResult(!Busy & originalCheckResult);
		}
		catch (Exception ex)
		{
			return Task.FromException<bool>(ex);
		}
	}

	private async Task ShowHistoryAsync(object obj)
	{
		if (UIEnvironment.DesignTime)
		{
			return;
		}

		// ReSharper disable once PossibleNullReferenceException
		var scheduleItem = ScheduledWorkflowMessageVM.ScheduleItem;
		var scheduleItemId = scheduleItem.ExternalId;

		var rawTitle = new PropertyObservable<string>(ScheduledWorkflowMessageVM,
			() => ScheduledWorkflowMessageVM.ScheduleItem.Title);

		// Recomputes from rawTitle: a blank title gives "History", and "Q3 report" gives "History
		// Q3 report".
		var formattedTitle = new ComputedObservable<string>(
			() => string.IsNullOrWhiteSpace(rawTitle.Value) ? "History" : $"History {rawTitle.Value}"
		);

		// The id is derived from the item's ExternalId; the view model itself is built through a
		// factory rather than here.
		var showHistoryRequestId = scheduleItemId.DeriveFromExisting("History");
		var showHistoryRequest = new ShowViewModelRequest
		{
			CreateViewModel = () => new ScheduleHistoryVM(scheduleItemId, formattedTitle),
			ViewModelId = showHistoryRequestId,
			ViewModelKindId = ScheduleHistoryVM.ViewModelKindId
		};

		Messenger.PublishOnThreadPool(showHistoryRequest);
	}
}
