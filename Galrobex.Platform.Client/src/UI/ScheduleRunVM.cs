/*
 * Shows the details of one scheduled run: the run's status, title, summary, error and duration
 * come from the ScheduleHistoryItemVM it wraps, while the conversation transcript is loaded
 * separately. Populate, or the constructor in design mode, starts LoadConversationAsync. That
 * method gets a response from the schedule service or from DesignTime, sorts the entries, pairs
 * each with its author and fills TranscriptEntries. Loading, EmptyMessage and ErrorMessage give
 * the view its state during and after each load.
 */
using System.Collections.ObjectModel;
using RpcScheduleService = Galrobex.Platform.Scheduling.RpcScheduleService;
using Galrobex.Platform.EntityModel;
using Galrobex.Platform.Localizability;
using Galrobex.Platform.RpcServices;
using Galrobex.Shell;
using Galrobex.Shell.Localizability.LocalizedResources;
using TranscriptModel = Galrobex.Platform.Inferencing.TranscriptModel;
using ToastModel = Galrobex.Shell.DialogModel.ToastModel;
using Galrobex.Shell.DialogModel.ToastModel;
namespace Galrobex.Platform.UI
{
	public class ScheduleRunVM: VMAdvancedBase
	{
		internal static class DesignTime
		{
			/// <summary>
			/// Builds a fixed response with two authors and four entries, one of each kind the view
			/// shows: a user message, an assistant response with an API call, an API call start,
			/// and an API call result that carries a text item and an image file item.
			/// </summary>
			internal static RpcScheduleService.GetScheduleRunConversationResponse CreateResponse()
			{
				var response = new RpcScheduleService.GetScheduleRunConversationResponse
				{
					Transcript = new TranscriptModel.ConversationTranscriptDto()
				};

				var user = new TranscriptModel.TranscriptAuthorDto
				{
					PublicId = Guid.Parse("11111111-1111-1111-1111-111111111111"),
					Username = "Jordan",
					UserTypeId = UserTypeId.User
				};

				var agent = new TranscriptModel.TranscriptAuthorDto
				{
					PublicId = Guid.Parse("22222222-2222-2222-2222-222222222222"),
					Username = "Galrobex Agent",
					UserTypeId = UserTypeId.Agent
				};

				// Entries refer to authors only by AuthorPublicId, so both authors must be in
				// Authors for LoadConversationAsync to pair them with their entries.
				response.Transcript.Authors.Add(user);
				response.Transcript.Authors.Add(agent);

				response.Transcript.Entries.Add(new TranscriptModel.TranscriptEntryDto
				{
					PublicId = Guid.NewGuid(),
					SequenceNumber = 1,
					CreationDateUtc = DateTime.UtcNow.AddMinutes(-8),
					AuthorPublicId = user.PublicId,
					TranscriptItemTypeId = TranscriptModel.TranscriptItemTypeId.StandardMessage,
					TranscriptVisibilityLevelId = TranscriptModel.TranscriptVisibilityLevelId.Public,
					StandardMessage = new TranscriptModel.TranscriptStandardMessageDto
					{
						ContentItems = new List<TranscriptModel.TranscriptContentItemDto>
						{
							new()
							{
								PublicId = Guid.NewGuid(),
								ContentItemKind = TranscriptModel.TranscriptContentItemKind.Text,
								Text = new TranscriptModel.TranscriptTextContentDto
								{
									Text = "Please review the latest supply chain exceptions and summarise anything important."
								}
							}
						}
					}
				});

				response.Transcript.Entries.Add(new TranscriptModel.TranscriptEntryDto
				{
					PublicId = Guid.NewGuid(),
					SequenceNumber = 2,
					CreationDateUtc = DateTime.UtcNow.AddMinutes(-7),
					AuthorPublicId = agent.PublicId,
					TranscriptItemTypeId = TranscriptModel.TranscriptItemTypeId.StandardMessage,
					TranscriptVisibilityLevelId = TranscriptModel.TranscriptVisibilityLevelId.Public,
					AssistantResponse = new TranscriptModel.TranscriptAssistantResponseDto
					{
						Message = "I found two exceptions that may affect the next shipment window.",
						ApiCalls = new List<TranscriptModel.TranscriptAssistantApiCallDto>
						{
							new()
							{
								PluginName = "WarehouseTools",
								Endpoint = "/inspectExceptions",
								RequestBodyJson = "{\"warehouseId\":42,\"includeImages\":true}"
							}
						},
						RawContentItems = new List<TranscriptModel.TranscriptContentItemDto>
						{
							new()
							{
								PublicId = Guid.NewGuid(),
								ContentItemKind = TranscriptModel.TranscriptContentItemKind.Text,
								Text = new TranscriptModel.TranscriptTextContentDto
								{
									Text = "{\"message\":\"I found two exceptions that may affect the next shipment window.\",\"apiCalls\":[{\"plugin\":\"WarehouseTools\",\"endpoint\":\"/inspectExceptions\",\"requestBody\":{\"warehouseId\":42,\"includeImages\":true}}]}"
								}
							}
						}
					}
				});

				response.Transcript.Entries.Add(new TranscriptModel.TranscriptEntryDto
				{
					PublicId = Guid.NewGuid(),
					SequenceNumber = 3,
					CreationDateUtc = DateTime.UtcNow.AddMinutes(-6),
					AuthorPublicId = agent.PublicId,
					TranscriptItemTypeId = TranscriptModel.TranscriptItemTypeId.ApiCall,
					TranscriptVisibilityLevelId = TranscriptModel.TranscriptVisibilityLevelId.Public,
					ApiCallStart = new TranscriptModel.TranscriptApiCallStartDto
					{
						ApiCallPublicId = Guid.NewGuid(),
						Message = "Beginning API Call to plugin: WarehouseTools, endpoint: /inspectExceptions",
						RawContentItems = new List<TranscriptModel.TranscriptContentItemDto>
						{
							new()
							{
								PublicId = Guid.NewGuid(),
								ContentItemKind = TranscriptModel.TranscriptContentItemKind.Text,
								Text = new TranscriptModel.TranscriptTextContentDto
								{
									Text = "{\"MessageType\":\"ApiCallStart\",\"ApiCallId\":\"11111111-2222-3333-4444-555555555555\",\"Message\":\"Beginning API Call to plugin: WarehouseTools, endpoint: /inspectExceptions\"}"
								}
							}
						}
					}
				});

				response.Transcript.Entries.Add(new TranscriptModel.TranscriptEntryDto
				{
					PublicId = Guid.NewGuid(),
					SequenceNumber = 4,
					CreationDateUtc = DateTime.UtcNow.AddMinutes(-5),
					AuthorPublicId = agent.PublicId,
					TranscriptItemTypeId = TranscriptModel.TranscriptItemTypeId.ApiCallResult,
					TranscriptVisibilityLevelId = TranscriptModel.TranscriptVisibilityLevelId.Public,
					ApiCallResult = new TranscriptModel.TranscriptApiCallResultDto
					{
						ApiCallResultId = 123,
						Json = "{\"success\":true,\"exceptionCount\":2}",
						Error = null,
						RawContentItems =
						[
							new()
							{
								PublicId = Guid.NewGuid(),
								ContentItemKind = TranscriptModel.TranscriptContentItemKind.Text,
								Text = new TranscriptModel.TranscriptTextContentDto
								{
									Text = "{\"MessageType\":\"ApiCallResult\",\"ApiCallId\":\"11111111-2222-3333-4444-555555555555\",\"Success\":true,\"Payload\":{\"exceptionCount\":2}}"
								}
							},
							new()
							{
								PublicId = Guid.NewGuid(),
								ContentItemKind = TranscriptModel.TranscriptContentItemKind.ImageFile,
								ImageFile = new TranscriptModel.TranscriptImageFileContentDto
								{
									FilePath = "/data/images/exception-2026-04-17-01.png"
								}
							}
						]
					}
				});

				return response;
			}
		}

		public static Guid ViewModelKindId { get; } = Guid.Parse("38e58b26-5f51-456c-b2fd-a5ba2eddf639");

		/// <summary>
		/// Every run property below reads through this item; the transcript is the only data this
		/// view model fetches itself.
		/// </summary>
		private readonly ScheduleHistoryItemVM historyItemVM;
		private bool loading;
		private string? emptyMessage;
		private string? errorMessage;

		/// <summary>
		/// Outside design mode the constructor starts no load, and the transcript is fetched only
		/// when Populate runs.
		/// </summary>
		public ScheduleRunVM(ScheduleHistoryItemVM historyItemVM): base(() => ClientResources.ScheduleItem_RunDetails_Title)
		{
			this.historyItemVM = historyItemVM.AssertArgNotNull(nameof(historyItemVM));
			if(UIEnvironment.DesignTime)
			{
				_ = LoadConversationAsync();
			}
		}

		protected override void Populate()
		{
			// The task is discarded, and LoadConversationAsync handles failures in its own catch
			// block. A call made while a load is running returns at once because of the Loading
			// guard.
			_ = LoadConversationAsync();
		}

		public ObservableCollection<TranscriptEntryVM> TranscriptEntries
		{
			get => transcriptEntries;
			set => Set(ref transcriptEntries, value);
		}
		/// <summary>
		/// LoadConversationAsync clears and refills this collection in place, so a bound view keeps
		/// the same instance across reloads.
		/// </summary>
		private ObservableCollection<TranscriptEntryVM> transcriptEntries = new();

		public bool Loading
		{
			get => loading;
			set => Set(ref loading, value);
		}

		public string? EmptyMessage
		{
			get => emptyMessage;
			set => Set(ref emptyMessage, value);
		}

		public string? ErrorMessage
		{
			get => errorMessage;
			set => Set(ref errorMessage, value);
		}

		public Guid WorkflowInstancePublicId => historyItemVM.WFWorkflowInstancePublicId;

		public Guid PublicId => historyItemVM.PublicId;

		public DateTime RanAt => historyItemVM.RanAt;

		public DateTime? CompletedAt => historyItemVM.CompletedAt;

		public string StatusText => historyItemVM.StatusText;

		public string StatusIconKind => historyItemVM.StatusIconKind;

		public string? Summary => historyItemVM.Summary;

		public string? RunTitle => historyItemVM.Title;

		public string? RunErrorMessage => historyItemVM.ErrorMessage;

		public string DurationText => historyItemVM.DurationText;

		/// <summary>
		/// Loading is checked and set before the first await, so a second call made while a load is
		/// still in flight does nothing.
		/// </summary>
		private async Task LoadConversationAsync()
		{
			if(Loading)
				return;

			Loading = true;
			// Both messages are cleared first so text from an earlier load does not stay beside
			// new results.
			EmptyMessage = null;
			ErrorMessage = null;

			try
			{
				RpcScheduleService.GetScheduleRunConversationResponse response;

				if(UIEnvironment.DesignTime)
				{
					response = DesignTime.CreateResponse();
				}
				else
				{
					var scheduleService = await Dependency.Resolve<IRpcServiceResolver>()
						.ResolveAsync<IScheduleService>();

					var request = new RpcScheduleService.GetScheduleRunConversationRequest
					{
						WFWorkflowInstancePublicId = WorkflowInstancePublicId
					};

					response = await scheduleService.GetScheduleRunConversation(request);
				}

				// Clearing happens only after the response arrives, so a failed resolve or call
				// leaves the earlier entries shown while ErrorMessage is set.
				TranscriptEntries.Clear();

				// A null Transcript is treated as empty, which leads to the EmptyMessage branch
				// rather than to an error.
				var transcript = response.Transcript ?? new TranscriptModel.ConversationTranscriptDto();
				// Authors are grouped by PublicId and the first of each group is kept, so a
				// repeated author id does not throw as a plain ToDictionary would.
				var authorsByPublicId = transcript.Authors
					.GroupBy(author => author.PublicId)
					.ToDictionary(
						group => group.Key,
						group => group.First());
				// SequenceNumber sets the order and CreationDateUtc breaks ties, so two entries
				// both numbered 3 appear oldest first.
				var entries = transcript.Entries
					.OrderBy(entry => entry.SequenceNumber)
					.ThenBy(entry => entry.CreationDateUtc);

				foreach(var item in entries)
				{
					// The result of TryGetValue is ignored, so an entry whose author is not listed
					// is passed to TranscriptEntryVM with a null author.
					authorsByPublicId.TryGetValue(item.AuthorPublicId, out var author);
					TranscriptEntries.Add(new TranscriptEntryVM(item, author));
				}

				// EmptyMessage is set only at the end of a successful load, so one load never sets
				// both it and ErrorMessage.
				if(TranscriptEntries.Count == 0)
				{
					EmptyMessage = "No conversation messages were recorded for this run.";
				}
			}
			catch(Exception ex)
			{
				// The exception goes only to the log, while the user sees a general server message
				// both inline and as a toast.
				Log.Error("An error occurred while attempting to retrieve a schedule run conversation.", ex);
				ErrorMessage = ShellResources.Global_ProblemCommunicatingWithServer;
				await DialogService.ShowToastAsync(ToastModel.ToastType.Error, ShellResources.Global_ProblemCommunicatingWithServer);
			}
			finally
			{
				// Resetting in finally keeps a failure from leaving Loading true, which would make
				// the guard at the top block every later load.
				Loading = false;
			}
		}
	}
}
