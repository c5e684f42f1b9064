/*
 * Builds the editor state for one scheduled workflow: it loads the workspace's tools through
 * SpaceToolsProxy, marks each one the workflow already uses, and lists the workflow's tools that
 * no workspace tool matches as OfflineTools. Loading happens in OnViewShown, or in the constructor
 * at design time. AdaptToolMessage and Populate share two name-keyed, case-insensitive
 * dictionaries, so the proxy must populate before the offline check runs. A removal event naming
 * the workflow's Id closes the view through a CloseViewRequest. The History and Save parts supply
 * the toolbar command and the save path.
 */
using System.Collections;
using System.Collections.Concurrent;
using System.Collections.ObjectModel;
using System.Diagnostics.CodeAnalysis;
using Calcium;
using Calcium.ComponentModel;
using Calcium.Messaging;
using Calcium.UIModel.Input;
using Material.Icons;
using Galrobex.Collections;
using Galrobex.ComponentModel;
using Galrobex.Platform.EntityModel.DeliveryModel;
using Galrobex.Platform.EntityModel.DeliveryModel.CollectionMessages;
using Galrobex.Platform.Localizability;
using Galrobex.Platform.OperationsModel.RpcOperationsService;
using Galrobex.Platform.RpcServiceModel.RpcMessages;
using Galrobex.Platform.RpcServices;
using Galrobex.Platform.Scheduling.RpcScheduleService;
using Galrobex.Platform.Tooling.CollectionMessages;
using Galrobex.Platform.Tooling.RpcMessages;
using Galrobex.Shell;
using Galrobex.Shell.Commanding.ToolbarModel;
using Galrobex.Shell.ComponentModel;
using Galrobex.Shell.ComponentModel.Composition;
using Galrobex.Shell.Localizability;
using Galrobex.Shell.UI;
using Galrobex.Shell.UI.ComponentModel;
using Galrobex.Threading;

namespace Galrobex.Platform.UI;

public partial class ScheduledWorkflowEditorVM : ValidatingVMBase, IChildrenContainer,
	IInitializableViewModel, IMessageSubscriber<SpaceToolsChangedEvent>,
	IMessageSubscriber<ScheduledWorkflowsChangedEvent>
{
	private readonly ObservableCollection<IUICommand> toolbarCommands;
	private readonly ChildrenContainer childrenContainer;

	private ScheduledWorkflowMessageVM scheduledWorkflowMessageVM;
	private AsyncUICommand showHistoryCommand;
	private ActionCommand saveCommand;

	public ToolbarVM Toolbar { get; }

	[SetsRequiredMembers]
	public ScheduledWorkflowEditorVM(Guid viewModelId) : this() => Id = viewModelId.IsNotEmpty();

	private readonly OneTimeGate shownGate = new();
	public ObservableCollection<OfflineToolVM> OfflineTools { get; } = [];

	[SetsRequiredMembers]
	public ScheduledWorkflowEditorVM() :
		base(() => ClientResources.Scheduling_ScheduledWorkflowEditor_Title_Format01)
	{
		// AdaptToolMessage turns each ToolMessage into a SpaceToolVM; items are keyed by Guid.
		SpaceToolsProxy = new CollectionProxy<SpaceToolVM, ToolMessage, Guid>(AdaptToolMessage);

		// OnViewShown skips design time, so sample tools load here instead;
		// ScheduledWorkflowMessageVM is still unset at this point, which PopulateToolsDictionary
		// tolerates through its null-conditional access, so no tool is marked.
		if (UIEnvironment.DesignTime)
		{
			Populate();
		}

		toolbarCommands = new ObservableCollection<IUICommand>
		{
			ShowHistoryCommand
		};

		Toolbar = new ToolbarVM(new ReadOnlyObservableCollection<IUICommand>(toolbarCommands));

		// A lambda is needed because the required ScheduledWorkflowMessageVM is assigned by the
		// object initializer after this constructor finishes; reading it here would yield null.
		childrenContainer = new ChildrenContainer(
			new Func<object>(() => ScheduledWorkflowMessageVM)
		);
	}

	/// <summary>
	/// Replaces the base title, which shows the unformatted format string, with one that re-reads
	/// the item's Title on each call, so a renamed item shows its new title.
	/// </summary>
	private void SetTitleFunc() => TitleFunc = () =>
		string.Format(ClientResources.Scheduling_ScheduledWorkflowEditor_Title_Format01,
			ScheduledWorkflowMessageVM.ScheduleItem.Title);

	IEnumerable IChildrenContainer.Children => childrenContainer.Children;

	public required ScheduledWorkflowMessageVM ScheduledWorkflowMessageVM
	{
		get => scheduledWorkflowMessageVM;
		[MemberNotNull(nameof(scheduledWorkflowMessageVM))]
		init
		{
			if (value == null)
			{
				throw new ArgumentNullException(nameof(value));
			}

			// The title function is swapped only when Set reports that the value was stored.
			if (Set(ref scheduledWorkflowMessageVM, value) == AssignmentResult.Success)
			{
				SetTitleFunc();
			}
		}
	}

	void IInitializableViewModel.OnViewShown()
	{
		// Populate runs only when shownGate reports open; each run appends to OfflineTools without
		// clearing it.
		if (!shownGate.IsOpen())
		{
			return;
		}

		if (UIEnvironment.DesignTime)
		{
			return;
		}

		Populate();
	}

	Task IMessageSubscriber<SpaceToolsChangedEvent>.ReceiveMessageAsync(SpaceToolsChangedEvent message)
	{
		// A removal event without ItemsRemovedArgs is treated as malformed and throws; the view
		// closes when the removed Ids include the workflow's Id.
		if (message.ChangeType == ChangedEventType.ItemsRemoved && (message.ItemsRemovedArgs ??
			throw new InvalidOperationException($"{nameof(message.ItemsRemovedArgs)} must not be null.")
		).Ids.Contains(scheduledWorkflowMessageVM.Id))
		{
			RequestClose();
		}

		return Task.CompletedTask;
	}

	private void RequestClose() => Messenger.PublishOnThreadPool<CloseViewRequest>(new CloseViewRequest(this));

	Task IMessageSubscriber<ScheduledWorkflowsChangedEvent>.ReceiveMessageAsync(
		ScheduledWorkflowsChangedEvent message)
	{
		if (message.ChangeType == ChangedEventType.ItemsRemoved && (message.ItemsRemovedArgs ??
			throw new InvalidOperationException($"{nameof(message.ItemsRemovedArgs)} must not be null.")
		).Ids.Contains(ScheduledWorkflowMessageVM.Id))
		{
			RequestClose();
		}

		return Task.CompletedTask;
	}

	#region Populating

	private void Populate()
	{
		// Design time uses sample tools; otherwise the shared "SpaceTools" read-only collection
		// from ICollectionService.
		var toolMessages = UIEnvironment.DesignTime
			? DesignTime.GetDesignTimeMessages()
			: Dependency.Resolve<ICollectionService>().GetReadOnlyCollection<Guid, ToolMessage>("SpaceTools");

		SpaceToolsProxy.Populate(toolMessages);

		// AdaptToolMessage may already have filled this dictionary through GetToolForActivity;
		// entries are assigned by name, so a repeat leaves the same contents.
		PopulateToolsDictionary();

		// A schedule tool whose name matched no space tool while the proxy populated becomes an
		// OfflineToolVM; names compare case-insensitively, so "Grep" in the schedule matches
		// "grep" in the workspace.
		if (scheduleToolsDictionary.Any())
		{
			foreach (var (name, toolForActivityMessage) in scheduleToolsDictionary)
			{
				if (!toolMessageLookup.ContainsKey(name))
				{
					OfflineTools.Add(new OfflineToolVM(toolForActivityMessage));
				}
			}
		}
	}

	internal class DesignTime
	{
		internal static ReadOnlyObservableCollection<ToolMessage> GetDesignTimeMessages() => new(
			new ObservableCollection<ToolMessage>
			{
				New("TestTool1", EnabledState.Default),
				New("TestTool2", EnabledState.Enabled),
				New("TestTool3", EnabledState.Default),
				New("TestTool4", EnabledState.Default),
				New("TestTool5", EnabledState.Enabled),
				New("TestTool6", EnabledState.Default),
				New("TestTool7", EnabledState.Disabled)
			}
		);

		internal static ToolMessage New(string name, EnabledState enabledState) => new()
		{
			ToolName = name,
			ToolPublicId = Guid.NewGuid()
		};
	}

	/// <summary>
	/// The workflow's own tools by name; when two names differ only in case, the later one wins.
	/// </summary>
	private readonly Dictionary<string, ToolForActivityMessage> scheduleToolsDictionary
		= new(StringComparer.OrdinalIgnoreCase);

	/// <summary>
	/// Every space tool seen by AdaptToolMessage, by name, used to tell listed tools from offline
	/// ones.
	/// </summary>
	private readonly Dictionary<string, ToolMessage> toolMessageLookup
		= new(StringComparer.OrdinalIgnoreCase);

	private void PopulateToolsDictionary()
	{
		if (scheduledWorkflowMessageVM?.Environment?.Tools is { } tools)
		{
			foreach (var toolForActivity in tools)
			{
				scheduleToolsDictionary[toolForActivity.ToolName] = toolForActivity;
			}
		}
	}

	/// <summary>
	/// Fills the dictionary on first use, since the proxy may adapt tools before Populate calls
	/// PopulateToolsDictionary. Returns null when the workflow has no tool by that name. If the
	/// workflow has no tools, the dictionary stays empty and is refilled on every call.
	/// </summary>
	private ToolForActivityMessage GetToolForActivity(string toolName)
	{
		if (!scheduleToolsDictionary.Any())
		{
			PopulateToolsDictionary();
		}

		scheduleToolsDictionary.TryGetValue(toolName, out var toolForActivity);
		return toolForActivity;
	}

	#endregion

	#region SpaceToolsProxy

	public CollectionProxy<SpaceToolVM, ToolMessage, Guid> SpaceToolsProxy { get; }

	private SpaceToolVM AdaptToolMessage(ToolMessage model)
	{
		toolMessageLookup[model.ToolName] = model;

		var commandModel = new ToolMemento(model);

		var vm = new SpaceToolVM(commandModel)
		{
			Saved = true
		};

		var toolForActivityMessage = GetToolForActivity(model.ToolName);

		// A tool the workflow already uses takes the workflow's presence and shows as enabled;
		// others keep SpaceToolVM's defaults.
		if (toolForActivityMessage != null)
		{
			vm.ToolPresence = toolForActivityMessage.ToolPresence;
			vm.Enabled = true;
		}

		return vm;
	}

	#endregion
}
