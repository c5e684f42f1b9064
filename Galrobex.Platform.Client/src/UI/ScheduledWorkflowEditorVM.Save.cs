/*
 * Gathers the editor's edits into one UpdateActivityRequest for the workflow's activity definition
 * and sends it to the schedule service. Save hands SaveAsync to ISafeExecutor on the thread pool.
 * SaveAsync holds a busy scope for its whole run, includes the nonblank title and instructions and
 * every dirty tool, skips the call when nothing qualifies, and reports the outcome with a toast or
 * an error dialog.
 */
using System.Windows.Input;
using Calcium;
using Calcium.Logging;
using Calcium.Services;
using Calcium.UIModel.Input;
using Galrobex.Collections;
using Galrobex.Platform.Localizability;
using Galrobex.Platform.OperationsModel.RpcOperationsService;
using Galrobex.Platform.RpcServiceModel.RpcMessages;
using Galrobex.Platform.RpcServices;
using Galrobex.Platform.Scheduling.RpcScheduleService;
using Galrobex.Platform.Tooling.RpcMessages;
using Galrobex.Shell.ComponentModel;
using Galrobex.Shell.DialogModel.ToastModel;
using Galrobex.Shell.Localizability;
using Galrobex.Shell.Localizability.LocalizedResources;
using Galrobex.Shell.UI.ComponentModel;

namespace Galrobex.Platform.UI;

public partial class ScheduledWorkflowEditorVM
{
	public ICommand SaveCommand => saveCommand ??= new ActionCommand(Save);

	private void Save(object arg) => 
		Dependency.Resolve<ISafeExecutor>().RunOnThreadPool(SaveAsync);

	private async Task SaveAsync()
	{
		// The busy scope lasts until SaveAsync returns, including the early return when nothing
		// changed.
		using var tracker = BusyTracker.EnterBusy();
		// ReSharper disable once PossibleNullReferenceException
		var scheduleItem = ScheduledWorkflowMessageVM.ScheduleItem;
		// Save activity

		var request = new UpdateActivityRequest(scheduledWorkflowMessageVM.WFActivityDefinitionPublicId);
		var changed = false;
		var title = scheduleItem.Title;
		// Title and instructions are sent whenever they are nonblank, not only when edited; a
		// title of "   " is left out of the request.
		if (!string.IsNullOrWhiteSpace(title))
		{
			changed = true;
			request.Title = title;
		}

		var instructions = scheduleItem.Instructions;
		if (!string.IsNullOrWhiteSpace(instructions))
		{
			changed = true;
			request.Instructions = instructions;
		}

		foreach (var offlineTool in OfflineTools)
		{
			if (offlineTool.Dirty)
			{
				changed = true;
				// The list is created on the first dirty tool, so it stays null when no tool
				// changed.
				request.ChangedSpaceToolStates ??= [];

				// Enabled maps to Enabled or Disabled; Default is never sent from here.
				request.ChangedSpaceToolStates.Add(new ToolStateMessage
				{
					EnabledState = offlineTool.Enabled ? EnabledState.Enabled : EnabledState.Disabled,
					ToolName = offlineTool.ToolName,
					ToolPresence = offlineTool.ToolPresence
				});
			}
		}

		// OrEmptyIfNull lets this loop run zero times when the proxy holds no items.
		foreach (var spaceToolVM in SpaceToolsProxy.Items.OrEmptyIfNull())
		{
			if (spaceToolVM.Dirty)
			{
				changed = true;
				request.ChangedSpaceToolStates ??= [];

				request.ChangedSpaceToolStates.Add(new ToolStateMessage
				{
					EnabledState = spaceToolVM.Enabled ? EnabledState.Enabled : EnabledState.Disabled,
					ToolName = spaceToolVM.ToolName,
					ToolPresence = spaceToolVM.ToolPresence
				});
			}
		}

		// With nothing to send, no service is resolved and no toast is shown.
		if (!changed)
		{
			return;
		}

		var scheduleService = await Dependency.Resolve<IRpcServiceResolver>().ResolveAsync<IScheduleService>();
		UpdateActivityResponse response = null;
		// A failure is logged and shown as a server error; response stays null, so the success
		// toast below is skipped.
		try
		{
			response = await scheduleService.UpdateActivity(request);
		}
		catch (Exception ex)
		{
			Log.Error("An error occurred while attempting to save a scheduled workflow.", ex);

			await Dependency.Resolve<IDialogService>()
				.ShowErrorAsync(ShellResources.Global_ProblemCommunicatingWithServer);
		}

		if (response != null)
		{
			await DialogService.ShowToastAsync(ToastType.Success,
				ClientResources.Global_ItemSavedSuccessfully);
		}
	}
}
