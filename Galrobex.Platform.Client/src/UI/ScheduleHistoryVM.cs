/*
 * Drives the screen that lists past runs of one scheduled item: it holds filter, paging and result
 * state, and turns that state into one history request per fetch. Populate seeds a one-day window
 * ending now and starts the first fetch. Filter edits, page moves, typed page numbers and
 * page-size changes all end in GetHistoryAsync. That method is the only place that replaces
 * HistoryItems, TotalItemCount and the server-confirmed PageNumber, and the Loading flag stops
 * overlapping fetches. The nested DesignTime class builds preview instances and imitates the
 * server's filtering and paging on generated runs, and GetHistoryAsync also uses it when running
 * at design time.
 */
using System.Collections.ObjectModel;
using System.Windows.Input;

using Calcium;
using Calcium.ComponentModel;
using Calcium.UIModel;
using Calcium.UIModel.Input;

using Galrobex.Platform.RpcServices;
using Galrobex.Platform.Scheduling;
using Galrobex.Shell;
using Galrobex.Shell.DialogModel.ToastModel;
using Galrobex.Shell.Localizability.LocalizedResources;
using RpcScheduleService = Galrobex.Platform.Scheduling.RpcScheduleService;

namespace Galrobex.Platform.UI
{
	public class ScheduleHistoryVM : VMAdvancedBase
	{
		/// <summary>
		/// Identifies the scheduled item whose runs are requested; it is fixed for the life of the
		/// view model.
		/// </summary>
		private readonly Guid scheduledItemPublicId;

		private ObservableCollection<ScheduleHistoryItemVM> historyItems = new ObservableCollection<ScheduleHistoryItemVM>();
		private bool loading;
		private string emptyMessage;
		private int pageNumber = 1;
		/// <summary>
		/// Kept apart from pageNumber so the user can type freely; CommitPageNumber parses it and
		/// PageNumber's setter overwrites it.
		/// </summary>
		private string pageNumberText = "1";
		private int pageSize = 25;
		private int totalItemCount;

		/// <summary>
		/// Fixed choices for SelectedPageSize; the default of 25 is one of them.
		/// </summary>
		public IReadOnlyList<int> PageSizeOptions { get; } = new int[] { 10, 25, 50, 100 };
		private bool useRanAfterFilter = true;

		private bool useRanBeforeFilter = true;
		private DateTimeOffset? ranAfterDate;
		private TimeSpan? ranAfterTime;
		private DateTimeOffset? ranBeforeDate;
		private TimeSpan? ranBeforeTime;
		private AsyncUICommand getHistoryCommand;

		public ScheduleHistoryVM(
			Guid scheduledItemPublicId,
			IObservableValue<string> itemTitleObservable
			) : base(itemTitleObservable)
		{
			this.scheduledItemPublicId = scheduledItemPublicId;
		}

		public static Guid ViewModelKindId { get; } =
			Guid.Parse("b03b6a6a-b09c-4e21-a896-13d1d6a8556f");

		public ObservableCollection<ScheduleHistoryItemVM> HistoryItems
		{
			get => historyItems;
			set => Set(ref historyItems, value);
		}

		/// <summary>
		/// Sets the filter to the same clock time yesterday up to the current minute, then starts a
		/// fetch without awaiting it. GetHistoryAsync catches its own errors, so discarding the
		/// task loses no exception.
		/// </summary>
		protected override void Populate()
		{
			var now = DateTimeOffset.Now;
			RanBeforeDate = new DateTimeOffset(now.Year, now.Month, now.Day, 0, 0, 0, now.Offset);
			RanBeforeTime = new TimeSpan(now.Hour, now.Minute, 0);

			var yesterday = now.AddDays(-1);
			RanAfterDate = new DateTimeOffset(yesterday.Year, yesterday.Month, yesterday.Day, 0, 0, 0, yesterday.Offset);
			RanAfterTime = new TimeSpan(yesterday.Hour, yesterday.Minute, 0);

			_ = GetHistoryAsync();
		}

		/// <summary>
		/// Commands are created lazily by their properties, so any of them may still be null here.
		/// </summary>
		private void RefreshCommandStates()
		{
			getHistoryCommand?.RaiseCanExecuteChanged();
			previousPageCommand?.RaiseCanExecuteChanged();
			nextPageCommand?.RaiseCanExecuteChanged();
			commitPageNumberCommand?.RaiseCanExecuteChanged();
		}

		public bool Loading
		{
			get => loading;
			set
			{
				// Only a real change refreshes command states, because Loading gates
				// GetHistoryCommand and the paging checks.
				if (Set(ref loading, value) == AssignmentResult.Modified)
				{
					RefreshCommandStates();
				}
			}
		}

		public string EmptyMessage
		{
			get => emptyMessage;
			set => Set(ref emptyMessage, value);
		}

		public int PageNumber
		{
			get => pageNumber;
			set
			{
				// Keeps the typed text and every value derived from the page in step whenever the
				// page changes, including when a fetch returns a clamped page.
				if (Set(ref pageNumber, value) == AssignmentResult.Modified)
				{
					PageNumberText = value.ToString();
					OnPropertyChanged(nameof(CanGoPrevious));
					OnPropertyChanged(nameof(CanGoNext));
					OnPropertyChanged(nameof(SummaryText));
					RefreshCommandStates();
				}
			}
		}

		public string PageNumberText
		{
			get => pageNumberText;
			set => Set(ref pageNumberText, value);
		}

		public int PageSize
		{
			get => pageSize;
			set
			{
				if (Set(ref pageSize, value) == AssignmentResult.Modified)
				{
					OnPropertyChanged(nameof(TotalPages));
					OnPropertyChanged(nameof(CanGoNext));
					OnPropertyChanged(nameof(SummaryText));
					RefreshCommandStates();
				}
			}
		}

		public int TotalItemCount
		{
			get => totalItemCount;
			set
			{
				if (Set(ref totalItemCount, value) == AssignmentResult.Modified)
				{
					OnPropertyChanged(nameof(TotalPages));
					OnPropertyChanged(nameof(CanGoNext));
					OnPropertyChanged(nameof(SummaryText));
					RefreshCommandStates();
				}
			}
		}

		/// <summary>
		/// Never less than 1, so an empty result still shows page 1 of 1. For example 60 items at
		/// 25 per page gives Ceiling(2.4) = 3 pages.
		/// </summary>
		public int TotalPages => System.Math.Max(1, (int)System.Math.Ceiling(TotalItemCount / (double)PageSize));

		public bool CanGoPrevious => !Loading && PageNumber > 1;

		public bool CanGoNext => !Loading && PageNumber < TotalPages;

		/// <summary>
		/// For example page 3, size 25, total 60 gives start 51 and end Min(75, 60) = 60, so "51-60
		/// of 60".
		/// </summary>
		public string SummaryText
		{
			get
			{
				if (TotalItemCount == 0)
				{
					return "No items";
				}

				var start = ((PageNumber - 1) * PageSize) + 1;
				var end = System.Math.Min(PageNumber * PageSize, TotalItemCount);
				return $"{start}-{end} of {TotalItemCount}";
			}
		}

		public bool UseRanAfterFilter
		{
			get => useRanAfterFilter;
			set
			{
				if (Set(ref useRanAfterFilter, value) == AssignmentResult.Modified)
				{
					RefreshCommandStates();
				}
			}
		}

		public bool UseRanBeforeFilter
		{
			get => useRanBeforeFilter;
			set
			{
				if (Set(ref useRanBeforeFilter, value) == AssignmentResult.Modified)
				{
					RefreshCommandStates();
				}
			}
		}

		public DateTimeOffset? RanAfterDate
		{
			get => ranAfterDate;
			set
			{
				if (Set(ref ranAfterDate, value) == AssignmentResult.Modified)
				{
					RefreshCommandStates();
				}
			}
		}

		public TimeSpan? RanAfterTime
		{
			get => ranAfterTime;
			set
			{
				if (Set(ref ranAfterTime, value) == AssignmentResult.Modified)
				{
					RefreshCommandStates();
				}
			}
		}

		public DateTimeOffset? RanBeforeDate
		{
			get => ranBeforeDate;
			set
			{
				if (Set(ref ranBeforeDate, value) == AssignmentResult.Modified)
				{
					RefreshCommandStates();
				}
			}
		}

		public TimeSpan? RanBeforeTime
		{
			get => ranBeforeTime;
			set
			{
				if (Set(ref ranBeforeTime, value) == AssignmentResult.Modified)
				{
					RefreshCommandStates();
				}
			}
		}

		public AsyncUICommand GetHistoryCommand =>
			getHistoryCommand ??= new AsyncUICommand(GetHistoryAsync, CanGetHistoryAsync);
	
		/// <summary>
		/// Reports failure as a faulted task rather than throwing, because the command awaits this
		/// predicate.
		/// </summary>
		private Task<bool> CanGetHistoryAsync(object arg)
		{
			try
			{
				// An inverted or empty range disables the command, so Refresh stays off until the
				// bounds are fixed.
				return !Loading && IsDateRangeValid()
					? Task.FromResult(true)
					: Task.FromResult(false);
			}
			catch (Exception e)
			{
				return Task.FromException<bool>(e);
			}
		}

		private async Task GetHistoryAsync(object obj)
		{
			await GetHistoryAsync();
		}

		private ActionCommand previousPageCommand;
		private ActionCommand nextPageCommand;
		private ActionCommand commitPageNumberCommand;

		/// <summary>
		/// Does nothing while a fetch is running or the range is invalid. Callers that changed
		/// PageNumber first keep that value until the next successful fetch.
		/// </summary>
		private async Task GetHistoryAsync()
		{
			if (Loading)
			{
				return;
			}

			if (!IsDateRangeValid())
			{
				return;
			}

			// Set before the try so the finally block always clears it, even when the request
			// throws.
			Loading = true;

			try
			{
				EmptyMessage = null;

				RpcScheduleService.GetActivityHistoryResponse response;

				if (UIEnvironment.DesignTime)
				{
					response = DesignTime.GetHistoryPage(
						GetRanAfterInclusiveUtc(),
						GetRanBeforeExclusiveUtc(),
						PageNumber,
						PageSize);
				}
				else
				{
					response = await GetHistoryFromServerAsync();
				}

				// The list is cleared only after a response has arrived, so a failed request
				// leaves the previous page on screen.
				HistoryItems.Clear();

				foreach (var item in response.HistoryPage.Items)
				{
					var itemVm = new ScheduleHistoryItemVM(item);
					HistoryItems.Add(itemVm);
				}

				// TotalItemCount must be set before PageNumber so ClampPageNumber uses the new
				// TotalPages. The response's zero-based index becomes the 1-based page shown.
				TotalItemCount = (int)response.HistoryPage.ItemCountInTotal;
				PageNumber = ClampPageNumber((int)response.HistoryPage.PageIndexZeroBased + 1);

				EmptyMessage = HistoryItems.Count == 0 ?
					"No history found for the selected period." : null;
			}
			catch (Exception ex)
			{
				Log.Error(
					"An error occurred attempting to retrieve the history for a scheduled item.",
					ex);

				// Failures are logged and shown as a toast, and not rethrown, because most callers
				// discard the task.
				await DialogService.ShowToastAsync(
						ToastType.DisplayError, ShellResources.Global_ProblemCommunicatingWithServer);
			}
			finally
			{
				Loading = false;

				if (pageSizeChangePending)
				{
					pageSizeChangePending = false;
					PageNumber = 1;
					_ = GetHistoryAsync();
				}
			}
		}

		public ICommand PreviousPageCommand =>
			previousPageCommand ??= new ActionCommand(GoToPreviousPage);

		/// <summary>
		/// ActionCommand gets no can-execute predicate here, so the guard is repeated inside the
		/// handler.
		/// </summary>
		private void GoToPreviousPage(object arg)
		{
			if (!CanGoPrevious)
			{
				return;
			}

			PageNumber--;
			_ = GetHistoryAsync();
		}

		public ICommand NextPageCommand =>
			nextPageCommand ??= new ActionCommand(GoToNextPage);

		private void GoToNextPage(object arg)
		{
			if (!CanGoNext)
			{
				return;
			}

			PageNumber++;
			_ = GetHistoryAsync();
		}

		public ICommand CommitPageNumberCommand =>
			commitPageNumberCommand ??= new ActionCommand(CommitPageNumber);
	
		/// <summary>
		/// Handles the typed page number. Text that does not parse is reset to the current page.
		/// With 3 pages, "9" clamps to 3 and "0" clamps to 1. If clamping lands on the current
		/// page, no request is made and the text is normalised.
		/// </summary>
		private void CommitPageNumber(object arg)
		{
			if (Loading)
			{
				return;
			}

			if (!int.TryParse(PageNumberText, out var requestedPageNumber))
			{
				PageNumberText = PageNumber.ToString();
				return;
			}

			var clampedPageNumber = ClampPageNumber(requestedPageNumber);

			if (clampedPageNumber == PageNumber)
			{
				PageNumberText = PageNumber.ToString();
				return;
			}

			PageNumber = clampedPageNumber;
			_ = GetHistoryAsync();
		}

		private int selectedPageSize = 25;
		private bool pageSizeChangePending;

		public int SelectedPageSize
		{
			get => selectedPageSize;
			set
			{
				if (Set(ref selectedPageSize, value) == AssignmentResult.Modified)
				{
					// Changing the size moves back to page 1, because the old page index would
					// point at different rows.
					PageSize = value;
					PageNumber = 1;
					// Needed when PageNumber was already 1: its setter then reports no change and
					// would not rewrite the text.
					PageNumberText = PageNumber.ToString();

					if (Loading)
					{
						pageSizeChangePending = true;
					}

					_ = GetHistoryAsync();
				}
			}
		}

		/// <summary>
		/// Limits a page to the range 1 to TotalPages, using the count from the last fetch.
		/// </summary>
		private int ClampPageNumber(int value) =>
			value < 1 ? 1 : value > TotalPages ? TotalPages : value;

		/// <summary>
		/// Resolves the schedule service on every call and sends the filter bounds in UTC with a
		/// zero-based page index. A null bound is sent as null.
		/// </summary>
		private async Task<RpcScheduleService.GetActivityHistoryResponse> GetHistoryFromServerAsync()
		{
			var ranAfterInclusiveUtc = GetRanAfterInclusiveUtc();
			var ranBeforeExclusiveUtc = GetRanBeforeExclusiveUtc();

			var scheduleService = await Dependency.Resolve<IRpcServiceResolver>().ResolveAsync<IScheduleService>(true);

			var request = new RpcScheduleService.GetActivityHistoryRequest
			{
				ScheduledItemPublicId = scheduledItemPublicId,
				OccurredAfterInclusive = ranAfterInclusiveUtc,
				OccurredBeforeExclusive = ranBeforeExclusiveUtc,
				PagingParameters = new Galrobex.Platform.RpcServiceModel.RpcMessages.PagingParameters
				{
					PageIndex = PageNumber - 1,
					ItemsPerPageMax = PageSize
				}
			};

			return await scheduleService.GetActivityHistory(request);
		}

		/// <summary>
		/// Returns null when the filter is switched off, which means the lower end is open.
		/// </summary>
		private DateTime? GetRanAfterInclusiveUtc()
		{
			if (!UseRanAfterFilter)
			{
				return null;
			}

			return CombineDateAndTimeAsUtc(RanAfterDate, RanAfterTime);
		}

		private DateTime? GetRanBeforeExclusiveUtc()
		{
			if (!UseRanBeforeFilter)
			{
				return null;
			}

			return CombineDateAndTimeAsUtc(RanBeforeDate, RanBeforeTime);
		}

		/// <summary>
		/// Joins the picked day, in its own offset, with the picked hour and minute, and drops
		/// seconds. A missing time means midnight and a missing date means no bound. For example
		/// 09:30 at offset +02:00 becomes 07:30 UTC.
		/// </summary>
		private static DateTime? CombineDateAndTimeAsUtc(DateTimeOffset? date, TimeSpan? time)
		{
			if (date == null)
			{
				return null;
			}

			var effectiveTime = time ?? TimeSpan.Zero;

			var combined = new DateTimeOffset(
				date.Value.Year,
				date.Value.Month,
				date.Value.Day,
				effectiveTime.Hours,
				effectiveTime.Minutes,
				0,
				date.Value.Offset);

			return combined.UtcDateTime;
		}

		private bool IsDateRangeValid()
		{
			var after = GetRanAfterInclusiveUtc();
			var before = GetRanBeforeExclusiveUtc();

			// The lower bound is inclusive and the upper exclusive, so equal bounds would match
			// nothing and also count as invalid. A range with either end open is always valid.
			if (after != null && before != null && after.Value >= before.Value)
			{
				return false;
			}

			return true;
		}

		internal class DesignTime
		{
			/// <summary>
			/// Static and shared by all previews, so each created instance gets a distinct title
			/// such as Item1 or Item2.
			/// </summary>
			private static int itemNameCount;

			private static string GetItemName()
			{
				return "Item" + ++itemNameCount;
			}

			/// <summary>
			/// Fills the first page directly instead of calling Populate. SelectedPageSize is set
			/// to its default of 25, so its setter sees no change and starts no fetch.
			/// </summary>
			internal static ScheduleHistoryVM CreatePopulated()
			{
				var viewModel = new ScheduleHistoryVM(
					Guid.Parse("7D4C5E1F-2D49-4E9F-98C8-4B0A8A2A0101"),
					new Observable<string>(GetItemName()))
				{
					Loading = false,
					EmptyMessage = null
				};

				var now = DateTimeOffset.Now;
				var yesterday = now.AddDays(-1);

				viewModel.RanAfterDate = new DateTimeOffset(yesterday.Year, yesterday.Month, yesterday.Day, 0, 0, 0, yesterday.Offset);
				viewModel.RanAfterTime = new TimeSpan(yesterday.Hour, yesterday.Minute, 0);

				viewModel.RanBeforeDate = new DateTimeOffset(now.Year, now.Month, now.Day, 0, 0, 0, now.Offset);
				viewModel.RanBeforeTime = new TimeSpan(now.Hour, now.Minute, 0);

				viewModel.SelectedPageSize = 25;
				viewModel.PageSize = 25;
				viewModel.PageNumber = 1;
				viewModel.PageNumberText = "1";

				// Uses the same filter helpers as a live fetch, so the preview window matches what
				// Populate would request.
				var page = GetHistoryPage(
					viewModel.GetRanAfterInclusiveUtc(),
					viewModel.GetRanBeforeExclusiveUtc(),
					viewModel.PageNumber,
					viewModel.PageSize);

				foreach (var item in page.HistoryPage.Items)
				{
					var itemVm = new ScheduleHistoryItemVM(item);
					viewModel.HistoryItems.Add(itemVm);
				}

				viewModel.TotalItemCount = (int)page.HistoryPage.ItemCountInTotal;

				return viewModel;
			}

			internal static ScheduleHistoryVM CreateEmpty()
			{
				return new ScheduleHistoryVM(
					Guid.Parse("7D4C5E1F-2D49-4E9F-98C8-4B0A8A2A0102"),
					new Observable<string>(GetItemName()))
				{
					Loading = false,
					EmptyMessage = "No history yet.",
					TotalItemCount = 0,
					PageNumber = 1,
					PageNumberText = "1"
				};
			}

			/// <summary>
			/// Loading is true, so paging and refresh show as disabled. 60 items at 25 per page
			/// gives 3 pages.
			/// </summary>
			internal static ScheduleHistoryVM CreateLoading()
			{
				return new ScheduleHistoryVM(
					Guid.Parse("7D4C5E1F-2D49-4E9F-98C8-4B0A8A2A0103"),
					new Observable<string>(GetItemName()))
				{
					Loading = true,
					EmptyMessage = null,
					TotalItemCount = 60,
					PageNumber = 1,
					PageNumberText = "1"
				};
			}

			/// <summary>
			/// Seven fixed samples timed relative to local now, covering waiting, success and
			/// failure. The last one has a long message to test wrapping.
			/// </summary>
			internal static ObservableCollection<RpcScheduleService.ScheduleHistoryItemDto> GetHistoryItems()
			{
				var now = DateTime.Now;

				return new ObservableCollection<RpcScheduleService.ScheduleHistoryItemDto>
				{
					CreateWaiting(
						now.AddMinutes(-2),
						"Queued and waiting for worker allocation."),

					CreateSuccess(
						now.AddMinutes(-18),
						1250,
						"Scheduled run completed successfully.",
						"Workflow executed and notification sent."),

					CreateFailed(
						now.AddHours(-1),
						842,
						"Scheduled run failed during execution.",
						"The remote endpoint returned HTTP 500 while posting the completion callback."),

					CreateSuccess(
						now.AddHours(-3),
						23140,
						"Longer running job completed.",
						"Processed 1,284 records and generated two output artefacts."),

					CreateFailed(
						now.AddDays(-1).AddHours(-2),
						310,
						"Validation failed before execution.",
						"The generated input payload was missing a required field."),

					CreateSuccess(
						now.AddDays(-2).AddMinutes(-12),
						640,
						"Nightly schedule completed successfully.",
						"All stages completed without warnings."),

					CreateFailed(
						now.AddDays(-3).AddHours(-6),
						17890,
						"Execution timed out.",
						"This is a deliberately longer message to help test wrapping in the design preview and see how a larger error block behaves when the width becomes constrained.")
				};
			}

			/// <summary>
			/// CompletedAt is RanAt plus the duration, so durationMS must be the run's elapsed
			/// time.
			/// </summary>
			private static RpcScheduleService.ScheduleHistoryItemDto CreateSuccess(
				DateTime ranAt,
				int durationMS,
				string summary,
				string title = null)
			{
				return new RpcScheduleService.ScheduleHistoryItemDto
				{
					PublicId = Guid.NewGuid(),
					RunResult = RpcScheduleService.RunResult.Success,
					RanAt = ranAt,
					CompletedAt = ranAt.AddMilliseconds(durationMS),
					DurationMS = durationMS,
					Summary = summary,
					Title = title,
					ErrorMessage = null,
					HasDetails = true,
					WFWorkflowInstancePublicId = Guid.NewGuid()
				};
			}

			private static RpcScheduleService.ScheduleHistoryItemDto CreateFailed(
				DateTime ranAt,
				int durationMS,
				string summary,
				string errorMessage)
			{
				return new RpcScheduleService.ScheduleHistoryItemDto
				{
					PublicId = Guid.NewGuid(),
					RunResult = RpcScheduleService.RunResult.Failed,
					RanAt = ranAt,
					CompletedAt = ranAt.AddMilliseconds(durationMS),
					DurationMS = durationMS,
					Summary = summary,
					Title = "Run failed",
					ErrorMessage = errorMessage,
					HasDetails = true,
					WFWorkflowInstancePublicId = Guid.NewGuid()
				};
			}

			/// <summary>
			/// A waiting run has not finished, so it has no completion time, no duration and no
			/// details.
			/// </summary>
			private static RpcScheduleService.ScheduleHistoryItemDto CreateWaiting(
				DateTime ranAt,
				string summary)
			{
				return new RpcScheduleService.ScheduleHistoryItemDto
				{
					PublicId = Guid.NewGuid(),
					RunResult = RpcScheduleService.RunResult.Waiting,
					RanAt = ranAt,
					CompletedAt = null,
					DurationMS = null,
					Summary = summary,
					Title = "Waiting to run",
					ErrorMessage = null,
					HasDetails = false,
					WFWorkflowInstancePublicId = Guid.NewGuid()
				};
			}

			/// <summary>
			/// Imitates server paging: newest first, lower bound inclusive, upper bound exclusive,
			/// page clamped to the range 1 to totalPages. For example 60 items at size 25 on page 3
			/// skips 50 and takes 10. The index is returned zero-based, as GetHistoryAsync expects.
			/// </summary>
			internal static RpcScheduleService.GetActivityHistoryResponse GetHistoryPage(
				DateTime? ranAfterInclusiveUtc,
				DateTime? ranBeforeExclusiveUtc,
				int pageNumber,
				int pageSize)
			{
				var allItems = GetAllHistoryItems()
					.OrderByDescending(x => x.RanAt)
					.ToList();

				if (ranAfterInclusiveUtc != null)
				{
					allItems = allItems
						.Where(x => x.RanAt >= ranAfterInclusiveUtc.Value)
						.ToList();
				}

				if (ranBeforeExclusiveUtc != null)
				{
					allItems = allItems
						.Where(x => x.RanAt < ranBeforeExclusiveUtc.Value)
						.ToList();
				}

				var totalCount = allItems.Count;
				// Same rule as TotalPages, so an empty result still reports one page.
				var totalPages = System.Math.Max(1, (int)System.Math.Ceiling(totalCount / (double)pageSize));

				if (pageNumber < 1)
				{
					pageNumber = 1;
				}

				if (pageNumber > totalPages)
				{
					pageNumber = totalPages;
				}

				var items = allItems
					.Skip((pageNumber - 1) * pageSize)
					.Take(pageSize)
					.ToList();

				return new RpcScheduleService.GetActivityHistoryResponse
				{
					HistoryPage = new Galrobex.Platform.EntityModel.EntityPage<RpcScheduleService.ScheduleHistoryItemDto>
					{
						Items = items,
                        ItemCountInTotal = totalCount,
						ItemsPerPage = pageSize,
						PageCount = totalPages,
						PageIndexZeroBased = pageNumber - 1,
                    }
				};
			}

			/// <summary>
			/// Uses UTC so the times compare directly with the UTC bounds. Runs are spaced 47
			/// minutes apart, from 47 minutes ago back to 2820 minutes ago, so a one-day window
			/// holds the first 30 (30 × 47 = 1410 minutes).
			/// </summary>
			private static List<RpcScheduleService.ScheduleHistoryItemDto> GetAllHistoryItems()
			{
				var now = DateTime.UtcNow;
				var list = new List<RpcScheduleService.ScheduleHistoryItemDto>();

				for (var i = 0; i < 60; i++)
				{
					var ranAt = now.AddMinutes(-((i + 1) * 47));
					// The result repeats every four runs, so Success, Failed, Cancelled and
					// Waiting each appear 15 times.
					var runResult =
						(i % 4) switch
						{
							0 => RpcScheduleService.RunResult.Success,
							1 => RpcScheduleService.RunResult.Failed,
							2 => RpcScheduleService.RunResult.Cancelled,
							_ => RpcScheduleService.RunResult.Waiting
						};

					// Durations stay between 500 and 15499 ms. For example i = 1 gives 500 + 731 =
					// 1231, and i = 21 gives 500 + (15351 % 15000) = 851.
					var durationMS = runResult == RpcScheduleService.RunResult.Waiting
						? (int?)null
						: 500 + ((i * 731) % 15000);

					list.Add(new RpcScheduleService.ScheduleHistoryItemDto
					{
						PublicId = Guid.NewGuid(),
						RunResult = runResult,
						RanAt = ranAt,
						CompletedAt = durationMS == null ? null : ranAt.AddMilliseconds(durationMS.Value),
						DurationMS = durationMS,
						Title = GetTitle(runResult),
						Summary = GetSummary(runResult, i),
						ErrorMessage = runResult == RpcScheduleService.RunResult.Failed
							? "The remote service returned an unexpected error during processing."
							: null,
						HasDetails = runResult != RpcScheduleService.RunResult.Waiting,
						WFWorkflowInstancePublicId = Guid.NewGuid()
					});
				}

				return list;
			}

			/// <summary>
			/// Any RunResult value not listed gets the generic "Run" title.
			/// </summary>
			private static string GetTitle(RpcScheduleService.RunResult runResult)
			{
				return runResult switch
				{
					RpcScheduleService.RunResult.Success => "Run succeeded",
					RpcScheduleService.RunResult.Cancelled => "Run cancelled",
					RpcScheduleService.RunResult.Failed => "Run failed",
					RpcScheduleService.RunResult.Waiting => "Waiting to run",
					_ => "Run"
				};
			}

			/// <summary>
			/// Uses index + 1 so the run numbers in the text start at 1.
			/// </summary>
			private static string GetSummary(RpcScheduleService.RunResult runResult, int index)
			{
				return runResult switch
				{
					RpcScheduleService.RunResult.Success => $"Scheduled run {index + 1} completed successfully.",
					RpcScheduleService.RunResult.Cancelled => $"Scheduled run {index + 1} was cancelled before completion.",
					RpcScheduleService.RunResult.Failed => $"Scheduled run {index + 1} failed during execution.",
					RpcScheduleService.RunResult.Waiting => $"Scheduled run {index + 1} is queued and waiting.",
					_ => $"Scheduled run {index + 1}."
				};
			}
		}
	}
}
