/*
 * Backs the editor for one event workflow. It wraps a required EventWorkflowVM and shows a title
 * built from its WorkflowTitle. On view show it pulls the space's tools from the collection
 * service into SpaceToolsProxy. Each adapted tool is matched by name, ignoring case, against the
 * tools stored in the workflow's environment: matches are enabled and carry their presence, while
 * environment tools with no space counterpart become OfflineTools. Saving goes through the event
 * workflows RPC service, and the editor asks the shell to close it when a removal message lists
 * its workflow's id.
 */
using Calcium;
using Calcium.ComponentModel;
using Calcium.Logging;
using Calcium.Messaging;
using Calcium.UIModel.Input;
using Grpc.Core;
using Galrobex.ComponentModel;
using Galrobex.Platform.Eventing;
using Galrobex.Platform.EntityModel.DeliveryModel;
using Galrobex.Platform.Eventing.CollectionMessages;
using Galrobex.Platform.Exceptions.Rpc;
using Galrobex.Platform.Analytics;
using Galrobex.Platform.Localizability;
using Galrobex.Platform.RpcServices;
using Galrobex.Platform.Tooling.CollectionMessages;
using Galrobex.Shell;
using Galrobex.Shell.ComponentModel;
using Galrobex.Shell.ComponentModel.Composition;
using Galrobex.Shell.UI;
using System;
using System.Collections;
using Galrobex.Platform.EntityModel.DeliveryModel.CollectionMessages;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using System.Threading.Tasks;
using Galrobex.Threading;
using Galrobex.Platform.Entities;
using RpcEventWorkflowsService = Galrobex.Platform.Eventing.RpcEventWorkflowsService;

namespace Galrobex.Platform.UI
{
	public class EventWorkflowEditorVM : ValidatingVMBase,
										IInitializableViewModel,
										INotifyDataErrorInfo,
										IChildrenContainer,
										IMessageSubscriber<EventWorkflowsChangedEvent>
	{
		private readonly ChildrenContainer childrenContainer;
		private readonly Lazy<IResourceResolver> resourceResolver =
			new Lazy<IResourceResolver>(() => Dependency.Resolve<IResourceResolver>());
		/// <summary>
		/// Guards OnViewShown so that Populate runs only when the gate reports open.
		/// </summary>
		private readonly OneTimeGate shownGate = new OneTimeGate();
		/// <summary>
		/// Environment tools keyed by ToolName, case-insensitively. GetToolForActivity fills it
		/// lazily and Populate fills it again; a later entry with the same name overwrites the
		/// earlier one.
		/// </summary>
		private readonly Dictionary<string, ToolForActivityMessage> toolsDictionary = new Dictionary<string, ToolForActivityMessage>(StringComparer.OrdinalIgnoreCase);
		/// <summary>
		/// Space tools seen by AdaptToolMessage, keyed by ToolName case-insensitively. An
		/// environment tool named Mailer still counts as present when the space only has MAILER.
		/// </summary>
		private readonly Dictionary<string, ToolMessage> toolMessageLookup = new Dictionary<string, ToolMessage>(StringComparer.OrdinalIgnoreCase);
		/// <summary>
		/// Environment tools that have no space tool of the same name; Populate only appends to it.
		/// </summary>
		public ObservableCollection<OfflineToolVM> OfflineTools { get; } = new ObservableCollection<OfflineToolVM>();

		/// <summary>
		/// The base title function returns the raw format string until EventWorkflowVM is assigned
		/// and SetTitleFunc replaces it.
		/// </summary>
		public EventWorkflowEditorVM()
			: base(() => ClientResources.Eventing_EventWorkflowEditor_Title_Format01)
		{
			// Proxy the ingestion adapter for ingesting all collection event models for Tools
			this.SpaceToolsProxy = new CollectionProxy<SpaceToolVM, ToolMessage, Guid>(AdaptToolMessage);

			if (UIEnvironment.DesignTime)
			{
				this.EventWorkflowVM = DesignTime.GetEventWorkflow();
			}

			// Reads the property at call time rather than capturing a value, because the required
			// EventWorkflowVM is set by the object initializer only after this constructor
			// finishes.
			object ChildFactoryMethod() => EventWorkflowVM;

            childrenContainer = new ChildrenContainer(ChildFactoryMethod);
		}

		/// <summary>
		/// Raises Title and Header so that bindings read them again through the current TitleFunc.
		/// </summary>
		void SetTitle()
		{
			this.OnPropertyChanged(nameof(Title));
			this.OnPropertyChanged(nameof(Header));
		}

		public required EventWorkflowVM EventWorkflowVM
		{
			get { return eventWorkflowVM; }
			[MemberNotNull(nameof(eventWorkflowVM))]
			init
			{
				// Rejects null. For a new value it unhooks any previous workflow's handler,
				// rebinds the title function, subscribes to the new workflow's changes and only
				// then announces the title, so the first Title read already formats the new
				// WorkflowTitle.
				if (value == null)
				{
					throw new ArgumentNullException(nameof(value));
				}

				if (eventWorkflowVM != value)
				{
					if (eventWorkflowVM != null)
					{
						eventWorkflowVM.PropertyChanged -= HandleEventWorkflowVMPropertyChanged;
					}

					eventWorkflowVM = value;
					SetTitleFunc();
					eventWorkflowVM.PropertyChanged += HandleEventWorkflowVMPropertyChanged;
					SetTitle();
				}
			}
		}

		/// <summary>
		/// Event handler for the <see cref="EventWorkflowVM"/> property change notifications.
		/// </summary>
		/// <param name="sender">Property change notification sender.</param>
		/// <param name="e">Property change event argument.</param>
		private void HandleEventWorkflowVMPropertyChanged(object? sender, PropertyChangedEventArgs e)
		{
			// Only a Title change refreshes the header, but every change gives the save command a
			// chance to re-enable.
			if (e.PropertyName == nameof(EventWorkflowVM.Title))
			{
				SetTitle();
			}

			RefreshSaveCommandIfDisabled();
		}

		/// <summary>
		/// Refresh the <see cref="SaveCommand"/> to try to re-enable it if it's disabled.
		/// </summary>
		private void RefreshSaveCommandIfDisabled()
		{
			// An enabled command is left alone. A disabled one re-runs IsSaveEnabledAsync, so
			// clearing the last validation error lets Save enable again on the next workflow edit.
			if (!SaveCommand.Enabled)
			{
				SaveCommand.Refresh(null);
			}
		}

		public Task ReceiveMessageAsync(EventWorkflowsChangedEvent message)
		{
			// Only removals matter here; other change types fall through. A removal without
			// ItemsRemovedArgs throws instead of being skipped.
			if (message.ChangeType == ChangedEventType.ItemsRemoved)
			{
				if (message.ItemsRemovedArgs == null)
				{
					throw new InvalidOperationException($"{nameof(message)}.{nameof(message.ItemsRemovedArgs)} must not be null.");
				}

				// Closes when this workflow's Id is among the removed ids, however many other ids
				// the removal lists.
				if (message.ItemsRemovedArgs.Ids.Contains(this.EventWorkflowVM.Id))
				{
					RequestClose();
				}
			}
			return Task.CompletedTask;
		}

		private void RequestClose()
		{
			// The close request names this editor as the view model to close and is published on
			// the thread pool rather than handled inline.
			this.Messenger.PublishOnThreadPool(new CloseViewRequest(this));
		}

		private void SetTitleFunc()
		{
			// The format is applied with the workflow's current WorkflowTitle each time Title is
			// read, so a rename appears once SetTitle raises the notifications.
			base.TitleFunc = () => string.Format(ClientResources.Eventing_EventWorkflowEditor_Title_Format01, EventWorkflowVM.WorkflowTitle);
		}

		void IInitializableViewModel.OnViewShown()
		{
			if (!shownGate.IsOpen())
			{
				return;
			}

			// Design time skips population.
			if (UIEnvironment.DesignTime)
			{
				return;
			}

			Populate();
		}

		/// <summary>
		/// Populate the container's children.
		/// </summary>
		private void Populate()
		{
			ReadOnlyObservableCollection<ToolMessage> toolMessages;
			if (UIEnvironment.DesignTime)
			{
				// Reuses the scheduled workflow editor's sample tool messages.
				toolMessages = ScheduledWorkflowEditorVM.DesignTime.GetDesignTimeMessages();
			}
			else
			{
				ICollectionService collectionService = Dependency.Resolve<ICollectionService>();
				// Reads the shared SpaceTools collection, keyed by Guid; the proxy adapts each
				// ToolMessage through AdaptToolMessage.
				toolMessages = collectionService.GetReadOnlyCollection<Guid, ToolMessage>("SpaceTools");
			}

			// Adapting the tools fills toolMessageLookup, which the offline check below relies on,
			// so this step comes first.
			this.SpaceToolsProxy.Populate(toolMessages);

			#region Set up OfflineTools 

			// Create the dictionary of tools for activity
			PopulateToolsDictionary();

			// Populate the offline tools.
			if (toolsDictionary.Any())
			{
				// Iterate over the tool dictionary and add the ones that aren't around anymore.
				foreach ((string key, ToolForActivityMessage toolForActivity) in toolsDictionary)
				{
					// Example: the environment has tools A and B and the space has only A, so one
					// OfflineToolVM is added, for B.
					if (!toolMessageLookup.ContainsKey(key))
					{
						OfflineTools.Add(new OfflineToolVM(toolForActivity));
					}
				}
			}
			#endregion
		}

		/// <summary>
		/// Populate the tools dictionary (tools denormalized on Activity).
		/// </summary>
		private void PopulateToolsDictionary()
		{
			// A missing Environment or Tools list leaves the dictionary as it is.
			IList<ToolForActivityMessage>? toolmds = this.EventWorkflowVM.Environment?.Tools;
			if (toolmds != null)
			{
				foreach (ToolForActivityMessage tool in toolmds)
				{
					this.toolsDictionary[tool.ToolName] = tool;
				}
			}
		}

		/// <summary>
		/// Retrieve the tool-for-activity with specified tool name.
		/// </summary>
		private ToolForActivityMessage? GetToolForActivity(string toolName)
		{
			// Refresh the tools dict if it's empty
			if (!this.toolsDictionary.Any())
			{
				// With no environment tools, this repeats on every lookup and still finds nothing,
				// so the tool stays disabled.
				this.PopulateToolsDictionary();
			}

			// An unknown name yields null.
			this.toolsDictionary.TryGetValue(toolName, out ToolForActivityMessage result);
			return result;
		}


		#region SpaceTools

		public CollectionProxy<SpaceToolVM, ToolMessage, Guid> SpaceToolsProxy { get; }

		private SpaceToolVM AdaptToolMessage(ToolMessage model)
		{
			// Recorded first so that Populate can tell which environment tools are still present.
			// A second tool with the same name replaces the first entry.
			this.toolMessageLookup[model.ToolName] = model;

			var spaceToolVM = new SpaceToolVM(new ToolMemento(model))
			{
				// Mark the toolVM as saved, because we're ingesting from a read-only service event.
				Saved = true,
			};

			// Enrich the tool with activity-specific data
			var toolForActivity = GetToolForActivity(model.ToolName);

			if (toolForActivity != null)
			{
				// Only tools listed in the workflow's environment are enabled and take its
				// presence; the others keep SpaceToolVM's defaults.
				spaceToolVM.ToolPresence = toolForActivity.ToolPresence;

				// Tool iff applies to specified Activity
				spaceToolVM.Enabled = true;
			}

			return spaceToolVM;
		}

		private readonly EventWorkflowVM eventWorkflowVM;

		#endregion

		#region SaveCommand

		private AsyncActionCommand? saveCommand;

		/// <summary>
		/// Created on first access; IsSaveEnabledAsync decides whether it is enabled.
		/// </summary>
		public AsyncActionCommand SaveCommand => saveCommand ??= new AsyncActionCommand(SaveAsync, IsSaveEnabledAsync);

		private Task<bool> IsSaveEnabledAsync(object arg)
		{
			// Save is allowed only while the data error notifier reports no errors.
			return Task.FromResult(!this.DataErrorNotifier.HasErrors);
		}

		private async Task SaveAsync(object arg)
		{
			try
			{
				// Getting the service happens inside the try, so its failures are logged like any
				// other.
				IEventWorkflowsService service = await Dependency.Resolve<IRpcServiceResolver>().ResolveAsync<IEventWorkflowsService>();

				// Note hack: Time update as a hack to force the view to refresh its dirty status.
				EventWorkflowVM.WorkflowCreationDate = DateTime.UtcNow;

				if (this.EventWorkflowVM.Saved)
				{
					// Update existing event workflow
					var request = new RpcEventWorkflowsService.UpdateEventWorkflowRequest
					{
						EventWorkflowPublicId = this.EventWorkflowVM.Id,
						Title = this.EventWorkflowVM.WorkflowTitle,
						Instructions = this.EventWorkflowVM.Instructions,
						Enabled = this.EventWorkflowVM.Enabled,
					};

					RpcEventWorkflowsService.UpdateEventWorkflowResponse response = await service.UpdateEventWorkflow(request);

					// A rejected update throws, so reaching here means the workflow is saved.
					this.EventWorkflowVM.Saved = true;
				}
				else
				{
					// Create a new event workflow
					var request = new RpcEventWorkflowsService.AddEventWorkflowRequest
					{
						EventDefinitionPublicId = this.EventWorkflowVM.EventDefinitionPublicId,
						Title = this.EventWorkflowVM.WorkflowTitle,
						Instructions = this.EventWorkflowVM.Instructions,
						Environment = this.EventWorkflowVM.Environment!,
					};

					RpcEventWorkflowsService.AddEventWorkflowResponse response = await service.AddEventWorkflow(request);

					if (response.EventWorkflow != null)
					{
						this.EventWorkflowVM.Saved = true;
						// Captured before BackingModel is replaced, because Id reads through the
						// backing model and changes with it.
						var unsavedId = this.EventWorkflowVM.Id;

						// Update the VM Backing Model id because we're adding an event
						this.EventWorkflowVM.BackingModel = new EventWorkflowMemento(response.EventWorkflow);

						// Close the unsaved VM handle
						this.RequestClose();

						// Publish a message indicating the item was saved and the unsaved view is closed.
						Messenger.PublishOnThreadPool(
							new EventWorkflowSavedEvent
							{
								UnsavedId = unsavedId,
								SavedId = this.EventWorkflowVM.Id
							});
					}
				}

				// Published after either branch completes without an exception.
				this.Messenger.PublishOnThreadPool(new TrackingProgressMessage(ProgressMessageType.Success));

			}
			catch (RpcException rpcex) when (rpcex.TryHandle(TrackingProgressMessageFactory.Instance))
			{
				// Only RpcExceptions that TryHandle accepts are logged here as errors; any other
				// RpcException falls through to the general handler below.
				Log.Technical.Error(
					new LogEntry(
						new RpcLogEntryFormatter(rpcex),
						EventIds.MediaUploadServiceRpcError,
						LogEntrySeverity.Error,
						new { ExceptionDetail = rpcex.ToString() }));
			}
			catch (Exception ex)
			{
				// Every remaining exception is logged as fatal and swallowed, so the command's
				// task completes normally.
				Log.Technical.Fatal(
					new LogEntry(EventIds.MediaUploadFatalError, LogEntrySeverity.Fatal, new { ExceptionDetail = ex.ToString() }), ex);
			}
		}
		#endregion

		#region IChildrenContainer
		/// <summary>
		/// Gets this EventWorkflowVM's children (when applicable).
		/// </summary>
		IEnumerable IChildrenContainer.Children => childrenContainer.Children;
		#endregion

		#region Design time helper functions
		internal class DesignTime
		{
			internal static EventWorkflowVM GetEventWorkflow()
			{
				// Builds a sample workflow for the designer, with fresh random ids and a creation
				// date three days before now.
				return new EventWorkflowVM(
					new EventWorkflowMemento(
						new EventWorkflowMessage
						{
							Enabled = true,
							WorkflowTitle = "Test title",
							Instructions = "Test instructions",
							WorkflowRunCount = 3,
							EventTriggeredWorkflowsPublicId = Guid.NewGuid(),
							WorkflowCreationDate = DateTime.UtcNow.AddDays(-3),
							EventDefinitionPublicId = Guid.NewGuid(),
							Environment = GetEnvironmentMessage(),
						}));
			}

			internal static EventWorkflowEnvironmentMessage GetEnvironmentMessage()
			{
				// The plugins and tools come from the scheduling editor's design-time helpers.
				return new EventWorkflowEnvironmentMessage
				{
					Plugins = ScheduleItemsVM.DesignTime.GetPlugins(),
					Tools = ScheduleItemsVM.DesignTime.GetTools()
				};
			}
		}
		#endregion
	}
}
