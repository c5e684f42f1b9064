/*
 * Wraps one schedule history record for display: it passes the record's fields through, maps the
 * run result to a status word and icon name, and formats the duration. Its details command opens
 * the run by publishing a ShowViewModelRequest that carries a callback to create a ScheduleRunVM
 * for this item.
 */
using Calcium.UIModel.Input;
using RpcScheduleService = Galrobex.Platform.Scheduling.RpcScheduleService;
using Galrobex.Platform.Localizability;
using Galrobex.Shell;
using Galrobex.ComponentModel;
using Material.Icons;
namespace Galrobex.Platform.UI
{
	public class ScheduleHistoryItemVM: ViewModelBaseEx
	{
		private readonly RpcScheduleService.ScheduleHistoryItemDto dto;

		public ScheduleHistoryItemVM(RpcScheduleService.ScheduleHistoryItemDto dto)
		{
			this.dto = dto.AssertArgNotNull(nameof(dto));
		}

		public AsyncUICommand ShowDetailsCommand => showDetailsCommand ??= new AsyncUICommand(ShowDetailsAsync, CanShowDetailsAsync)
		{
			IconCharacter = MaterialIconKind.History.ToString(),
			TextFunc = _ => Task.FromResult(ClientResources.ScheduleItem_RunDetails_Title)
		};
		private AsyncUICommand? showDetailsCommand;

		/// <summary>
		/// Always yields true, and the try/catch returns any exception as a faulted task instead of
		/// throwing it.
		/// </summary>
		private Task<bool> CanShowDetailsAsync(object? arg)
		{
			try
			{
				return Task.FromResult(true);
			}
			catch(Exception e)
			{
				return Task.FromException<bool>(e);
			}
		}

		private async Task ShowDetailsAsync(object? obj)
		{
			if(UIEnvironment.DesignTime)
				return;

			// The id comes from the run's workflow instance id together with the text "Details",
			// which ties the details view to this run.
			var viewModelId = WFWorkflowInstancePublicId.DeriveFromExisting("Details");

			var request = new ShowViewModelRequest
			{
				CreateViewModel = () => new ScheduleRunVM(this),
				ViewModelId = viewModelId,
				ViewModelKindId = ScheduleRunVM.ViewModelKindId,
			};

			Messenger.PublishOnThreadPool(request);
		}

		public RpcScheduleService.RunResult RunResult => dto.RunResult;

		public Guid PublicId => dto.PublicId;

		public DateTime RanAt => dto.RanAt;

		public DateTime? CompletedAt => dto.CompletedAt;

		public string? Title => dto.Title;

		public string? Summary => dto.Summary;

		public string? ErrorMessage => dto.ErrorMessage;

		public int? DurationMs => dto.DurationMS;

		public bool HasDetails => dto.HasDetails;

		/// <summary>
		/// Unknown RunResult values fall back to the enum member's name, so they still show text
		/// instead of failing.
		/// </summary>
		public string StatusText => RunResult switch
		{
			RpcScheduleService.RunResult.Success => "Succeeded",
			RpcScheduleService.RunResult.Cancelled => "Cancelled",
			RpcScheduleService.RunResult.Failed => "Failed",
			RpcScheduleService.RunResult.Waiting => "Waiting",
			_ => RunResult.ToString()
		};

		/// <summary>
		/// Results not listed get the help icon name, so the view always has an icon to show.
		/// </summary>
		public string StatusIconKind => RunResult switch
		{
			RpcScheduleService.RunResult.Success => "CheckCircle",
			RpcScheduleService.RunResult.Cancelled => "Cancel",
			RpcScheduleService.RunResult.Failed => "AlertCircle",
			RpcScheduleService.RunResult.Waiting => "ClockOutline",
			_ => "HelpCircleOutline"
		};

		public bool IsSuccess => RunResult == RpcScheduleService.RunResult.Success;

		public bool IsFailed => RunResult == RpcScheduleService.RunResult.Failed;

		public bool IsWaiting => RunResult == RpcScheduleService.RunResult.Waiting;

		public bool IsCancelled => RunResult == RpcScheduleService.RunResult.Cancelled;

		/// <summary>
		/// The "g" format drops a zero day count; in an English culture 90500 ms gives 0:01:30.5. A
		/// missing duration shows as a dash.
		/// </summary>
		public string DurationText =>
			DurationMs.HasValue
				? TimeSpan.FromMilliseconds(DurationMs.Value).ToString("g")
				: "-";

		public Guid WFWorkflowInstancePublicId => dto.WFWorkflowInstancePublicId;
	}
}
