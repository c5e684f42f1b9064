/*
 * Backs the editor for one operation. It loads the workspace's agents and plugin summaries into
 * collection proxies, preselects the operation's agent, and lays the operation's own plugin
 * settings over defaults built from the summaries. Agent choices and regenerated access keys are
 * written back into the wrapped OperationVM. That OperationVM must be supplied through the
 * required init property, which also ties title updates and save-command refreshes to its property
 * changes. Outside design time, nothing is loaded until the view reports it was shown, and a
 * removal message naming this operation closes the view.
 */
using Galrobex.Platform.Tooling;
using Galrobex.Shell.DialogModel.ToastModel;
using Galrobex.Platform.OperationsModel.RpcOperationsManagementService;
using Galrobex.Platform.RpcServices;
namespace Galrobex.Platform.UI;

using Calcium;
using Calcium.ComponentModel;
using Calcium.Messaging;
using Calcium.UIModel.Input;
using Calcium.UIModel.Validation;
using Galrobex.Platform.AgentsModel;
using Galrobex.Platform.EntityModel.DeliveryModel;
using Galrobex.Platform.EntityModel.DeliveryModel.CollectionMessages;
using Galrobex.Platform.Localizability;
using Galrobex.Platform.OperationsModel;
using Galrobex.Platform.OperationsModel.CollectionMessages;
using Galrobex.Platform.PluginManagement.CollectionMessages;
using Galrobex.Platform.UI.Controls.Collections;
using Galrobex.Shell;
using Galrobex.Shell.ComponentModel;
using Galrobex.Shell.ComponentModel.Composition;
using Galrobex.Shell.Localizability.LocalizedResources;
using Galrobex.Threading;
using System.Collections;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.Windows.Input;

public partial class OperationEditorVM :
	ValidatingVMBase,
	IChildrenContainer,
	IInitializableViewModel,
	IMessageSubscriber<OperationsChangedEvent>
{
	#region Fields

	private readonly ISpaceIdentifier spaceIdentifier;
	private readonly OneTimeGate shownGate = new();
	private readonly ChildrenContainer childrenContainer;
	private readonly OperationVM operationVM;
	private ActionCommand? copyAccessKeyCommand;
	private ActionCommand? copyExternalIdCommand;
	private FilteredCollection<EnvironmentPluginVM>? enabledPlugins;
	/// <summary>
	/// Plugin summaries keyed by PluginPublicId, filled in Populate and read by
	/// GetPluginDescription when plugin view models are created.
	/// </summary>
	private readonly Dictionary<Guid, PluginSummaryMessage> summaries = new();
	private SpaceAgentVM? selectedAgent;
	private AsyncActionCommand<AccessKeyPosition>? regenerateAccessKeyCommand;
	private AsyncUICommand? saveCommand;

	#endregion

	#region Constructors

	[System.Diagnostics.CodeAnalysis.SetsRequiredMembers]
	public OperationEditorVM(ISpaceIdentifier spaceIdentifier)
		: base(() => ClientResources.OperationEditor_Title_Format01)
	{
		// PluginsProxy is assigned before anything else because the design-time branch below calls
		// Populate, which uses it. Each plugin view model starts with EnabledDefault false and
		// takes its description from the summaries cache at creation time.
		PluginsProxy = new(pluginMessage => new(
			new EnvironmentPluginMemento(pluginMessage),
			() => pluginMessage.PluginNameForStringParser)
		{
			EnabledDefault = false,
			DescriptionForStringParser = GetPluginDescription(pluginMessage.PluginPublicId)
		});

		this.spaceIdentifier = spaceIdentifier ?? throw new ArgumentNullException(nameof(spaceIdentifier));

		if (UIEnvironment.DesignTime)
		{
			// Only design time builds an OperationVM here. At run time it arrives through the
			// object initializer after this constructor returns.
			OperationVM = GetEventVMForDesignTime();

			//NOTE - DO NOT call Populate if there is no OperationVM.
			Populate();
		}

		// The container gets a getter rather than the current value, so it reads OperationVM when
		// asked and not the unset value it has during construction.
		Func<object?> getOperationVM = () => OperationVM;

		childrenContainer = new ChildrenContainer(getOperationVM);

		// Registers SelectedAgent for validation, so changing it runs the ValidateAsync override
		// below.
		DataErrorNotifier.AddValidationProperty(nameof(SelectedAgent), () => SelectedAgent);

	}
	#endregion

	IEnumerable IChildrenContainer.Children => childrenContainer.Children;

	#region Methods

	/// <summary>
	/// Raises change notices for both Title and Header so the view re-reads them after the name or
	/// TitleFunc changes.
	/// </summary>
	private void SetTitle()
	{
		OnPropertyChanged(nameof(Title));
		OnPropertyChanged(nameof(Header));
	}

	private void SetTitleFunc()
	{
		// Replaces the constructor's plain format string with one filled with the operation name.
		// For example, a name of "OperationTestName" is substituted into the {0} slot of
		// OperationEditor_Title_Format01.
		TitleFunc = () => string.Format(ClientResources.OperationEditor_Title_Format01, OperationVM.OperationName);
	}
	void IInitializableViewModel.OnViewShown()
	{
		// Populate runs only when shownGate.IsOpen() returns true, so further view-shown notices
		// are filtered by the gate.
		if (!shownGate.IsOpen())
			return;

		// In design time the constructor has already called Populate.
		if (UIEnvironment.DesignTime)
			return;

		Populate();
	}
	#endregion

	#region Properties
	public required OperationVM OperationVM
	{
		get => operationVM;
		[MemberNotNull(nameof(operationVM))]
		init
		{
			if (value is null)
				throw new ArgumentNullException(nameof(value));

			// Detaching the old handler before attaching the new one keeps a replaced OperationVM
			// from still driving this editor.
			if (operationVM != value)
			{
				if (operationVM != null)
					operationVM.PropertyChanged -= HandleOperationVMPropertyChanged;

				operationVM = value;
				SetTitleFunc();
				operationVM.PropertyChanged += HandleOperationVMPropertyChanged;

				SetTitle();
			}
		}
	}

	private void HandleOperationVMPropertyChanged(object? sender, PropertyChangedEventArgs e)
	{
		if (e.PropertyName == nameof(OperationVM.OperationName))
			SetTitle();

		// Any property change can clear a validation error, so a disabled save command is
		// re-evaluated. An enabled one is left alone.
		RefreshSaveCommandIfDisabled();
	}

	private void RefreshSaveCommandIfDisabled()
	{
		if (!SaveCommand.Enabled)
			SaveCommand.Refresh();
	}
	Task IMessageSubscriber<OperationsChangedEvent>.ReceiveMessageAsync(OperationsChangedEvent message)
	{
		// An ItemsRemoved event without ItemsRemovedArgs throws instead of being ignored. Other
		// change types never close the view.
		if (message.ChangeType == ChangedEventType.ItemsRemoved
			&& (message.ItemsRemovedArgs ?? throw new InvalidOperationException($"{nameof(message.ItemsRemovedArgs)} must not be null."))
			.Ids.Contains(operationVM.Id))
		{
			RequestClose();
		}

		return Task.CompletedTask;
	}

	private void RequestClose()
	{
		// Asks the shell to close this view by publishing a close request on the thread pool
		// instead of closing it directly.
		Messenger.PublishOnThreadPool(new Galrobex.Shell.UI.CloseViewRequest(this));
	}
	#endregion

	#region Commands

	#region CopyAccessKeyCommand
	/// <summary>
	/// Copies the access key to the clipboard.
	/// </summary>
	public ICommand CopyAccessKeyCommand => copyAccessKeyCommand ??= new CopyToClipboardCommandFactory("Operation Access Key").CopyToClipboardCommand;

	/// <summary>
	/// Created on first access and reused afterwards, like the access-key copy command.
	/// </summary>
	public ICommand CopyExternalIdCommand => copyExternalIdCommand ??= new CopyToClipboardCommandFactory("Operation External ID").CopyToClipboardCommand;
	#endregion
	#endregion

	private OperationVM GetEventVMForDesignTime()
		=> new(new OperationMemento(OperationMessageDesignTime.GetMessage()));

	/// <summary>
	/// Gets valid, arbitrary plugin summaries.
	/// </summary>
	private ObservableCollection<PluginSummaryMessage> GetDesignTimePluginSummaries()
	{
		PluginSummaryMessage CreateLocal(string name)
		{
			return new PluginSummaryMessage()
			{
				PluginName = name,
				PluginNameForStringParser = name,
				PluginPublicId = Guid.NewGuid(),
				Description = name + " description",
			};
		}

		return new ObservableCollection<PluginSummaryMessage>()
		{
			CreateLocal("Plugin1"),
			CreateLocal("Plugin2"),
			CreateLocal("Plugin3"),
			CreateLocal("Plugin4")
		};
	}

	/// <summary>
	/// Populates this object with data.
	/// </summary>
	private void Populate()
	{
		// In design time, agents come from static sample data. Otherwise they come from the shared
		// "SpaceAgents" collection held by ICollectionService.
		ReadOnlyObservableCollection<SpaceAgentMessage> agents = (UIEnvironment.DesignTime) ?
			new(AgentsVM.DesignTimePopulation.GetSpaceAgentMessages()) :
			Dependency.Resolve<ICollectionService>().GetReadOnlyCollection<Guid, SpaceAgentMessage>("SpaceAgents");


		AgentsProxy.Populate(agents);
		var proxyItems = AgentsProxy.Items;

		if (proxyItems is null)
		{
			Log.Warn($"Agent proxy items are null.");
			return;
		}

		// Keyed by UserPublicId, which is the value SelectedAgent writes back as AgentPublicId.
		// ToDictionary throws if two agents share one id.
		var proxyItemDictionary = proxyItems.ToDictionary(agentVM => agentVM.UserPublicId);
		var agentPublicId = operationVM.AgentPublicId;

		// Guid.Empty means no agent is assigned, so nothing is preselected. An id missing from the
		// list only logs a warning and leaves SelectedAgent unset.
		if (agentPublicId != Guid.Empty)
		{
			if (proxyItemDictionary.TryGetValue(agentPublicId, out var value))
				SelectedAgent = value;
			else
				Log.Warn($"AIAgent with PublicID {agentPublicId} not found in list of agents.");
		}

		ReadOnlyObservableCollection<PluginSummaryMessage> summaries = (UIEnvironment.DesignTime) ?
			new(AgentToolsVM.DesignTime.GetPluginSummaryMessages())
			: Dependency.Resolve<ICollectionService>().GetReadOnlyCollection<Guid, PluginSummaryMessage>("PluginSummaries");

		PluginSummariesProxy.Populate(summaries);

		var pluginList = new ObservableCollection<EnvironmentPluginMessage>();
		var environmentPluginMessages = OperationVM.OperationEnvironment.Plugins;
		// Throws on duplicate PluginPublicId values. When the environment has no plugin list,
		// every entry below falls back to summary defaults.
		var plugins = environmentPluginMessages?.ToDictionary(pluginMessage => pluginMessage.PluginPublicId);

		plugins ??= null;

		// One entry is made per summary. For example, with summaries A, B and C and an operation
		// holding only B, the list becomes A (default), B (the operation's own message) and C
		// (default). Operation plugins with no matching summary are dropped.
		foreach (var summary in summaries)
		{
			EnvironmentPluginMessage? pluginMessage;

			if (plugins?.TryGetValue(summary.PluginPublicId, out pluginMessage) ?? false)
			{
				//Match was found.
			}
			else
			{
				//No match found.
				pluginMessage = summary.ToEnvironmentPluginMessage();
			}

			pluginList.Add(pluginMessage);
			// Filled before PluginsProxy.Populate so descriptions are available when the proxy
			// builds plugin view models.
			this.summaries[summary.PluginPublicId] = summary;
		}

		ReadOnlyObservableCollection<EnvironmentPluginMessage> pluginListReadOnly = new(pluginList);

		PluginsProxy.Populate(pluginListReadOnly);

		// Shows only plugins whose Enabled is true. It re-filters when a plugin raises a change
		// for Enabled.
		EnabledPlugins = new FilteredCollection<EnvironmentPluginVM>(
			PluginsProxy.Items ?? GetEmptyCollection<EnvironmentPluginVM>(),
			(pluginVM) => pluginVM.Enabled,
			(propertyName) => propertyName == nameof(EnvironmentPluginVM.Enabled));
	}

	private ReadOnlyObservableCollection<T> GetEmptyCollection<T>()
		=> new(new ObservableCollection<T>());

	public FilteredCollection<EnvironmentPluginVM>? EnabledPlugins
	{
		get => enabledPlugins;
		private set => Set(ref enabledPlugins, value);
	}

	private string GetPluginDescription(Guid pluginPublicId)
	{
		if (summaries.TryGetValue(pluginPublicId, out var pluginSummaryMessage))
			return pluginSummaryMessage.Description;

		// Plugins without a cached summary get an empty description.
		return string.Empty;
	}

	public CollectionProxy<SpaceAgentVM, SpaceAgentMessage, Guid> AgentsProxy { get; } =
		new(model => new SpaceAgentVM(model));

	public CollectionProxy<PluginSummaryVM, PluginSummaryMessage, Guid> PluginSummariesProxy { get; } =
		new(model => new(new PluginSummaryMemento(model), () => model.PluginNameForStringParser));

	public CollectionProxy<EnvironmentPluginVM, EnvironmentPluginMessage, Guid> PluginsProxy { get; }

	/// <summary>
	/// Gets or sets the agent assigned to this operation.
	/// </summary>
	public SpaceAgentVM? SelectedAgent
	{
		get => selectedAgent;
		set
		{
			// Writes through only when Set reports Success and the id differs, so reselecting the
			// same agent does not touch OperationVM.
			if (Set(ref selectedAgent, value) == AssignmentResult.Success)
			{
				if (value is not null) //Value can be null if the selected item is unavailable.
				{
					if (operationVM.AgentPublicId != value.UserPublicId)
						operationVM.AgentPublicId = value.UserPublicId;
				}
			}
		}
	}

	public ICommand RegenerateAccessKeyCommand => regenerateAccessKeyCommand ??= new(RegenerateAccessKey);

	private async Task RegenerateAccessKey(AccessKeyPosition accessKeyPosition)
	{
		if (UIEnvironment.DesignTime)
			return;

		// The RPC service is resolved before the confirmation dialog, so the question is asked
		// only after resolution completes.
		var rpcService = await Dependency.Resolve<IRpcServiceResolver>().ResolveAsync<Galrobex.Platform.RpcServices.IOperationsManagementService>(true);

		if (!await DialogService.AskOkCancelQuestionAsync(ClientResources.AccessKey_Regenerate, ShellResources.Question_AreYouSure))
			return;

		// The busy state lasts until the using block ends, including after failures.
		using (BusyTracker.EnterBusy())
		{
			Galrobex.Platform.OperationsModel.RpcOperationsManagementService.RegenerateAccessKeyResponse? response = null;

			try
			{
				response = await rpcService.RegenerateAccessKey(new()
				{
					OperationPublicId = OperationVM.OperationPublicId,
					AccessKeyPosition = accessKeyPosition
				});
			}
			catch (Grpc.Core.RpcException ex) when (ex.StatusCode == Grpc.Core.StatusCode.PermissionDenied)
			{
				Log.Error("Attempt to regenerate permission resulted in permission denied.", ex);
				await Dependency.Resolve<Calcium.Services.IDialogService>().ShowErrorAsync(ShellResources.Permissions_PermissionRequired);
			}
			catch (Exception ex)
			{
				Log.Error("Error regenerating access key.", ex);
				await DialogService.ShowErrorAsync(ShellResources.Global_ProblemCommunicatingWithServer);
			}

			if (response is not null)
				SetAccessKey(accessKeyPosition, response.AccessKey);

		}
	}

	/// <summary>
	/// Maps First to AccessKey1 and Second to AccessKey2. Any other position throws
	/// ArgumentOutOfRangeException.
	/// </summary>
	private void SetAccessKey(AccessKeyPosition position, Guid accessKeyValue)
	{
		switch (position)
		{
			case AccessKeyPosition.First:
				OperationVM.AccessKey1 = accessKeyValue;
				break;
			case AccessKeyPosition.Second:
				OperationVM.AccessKey2 = accessKeyValue;
				break;
			default:
				throw new ArgumentOutOfRangeException(nameof(position), position, $"Unknown {nameof(AccessKeyPosition)} value.");
		}
	}

	public AsyncUICommand SaveCommand => saveCommand ??=
		new(SaveAsync,
			IsSaveEnabledAsync) { TextFunc = _ => Task.FromResult(ShellResources.Global_Save) };

	private async Task<bool> IsSaveEnabledAsync(object? arg)
	{
		// Save is enabled exactly when the validation notifier reports no errors.
		return !DataErrorNotifier.HasErrors;
	}

	/// <summary>
	/// A new operation is added to the space and a saved one is updated, each with the plugins
	/// whose state differs from the default. Adding announces the saved id through
	/// OperationSavedEvent.
	/// </summary>
	private async Task SaveAsync(object? arg)
	{
		await DataErrorNotifier.ValidateAllAsync();
		if (DataErrorNotifier.HasErrors)
			return;

		using var busy = BusyTracker.EnterBusy();
		try
		{
			var service = await Dependency.Resolve<IRpcServiceResolver>().ResolveAsync<IOperationsManagementService>();
			if (OperationVM.Saved)
			{
				await service.UpdateOperation(new UpdateOperationRequest
				{
					OperationPublicId = OperationVM.OperationPublicId,
					OperationName = OperationVM.OperationName,
					Instructions = OperationVM.Instructions,
					AgentPublicId = OperationVM.AgentPublicId,
					PluginEnabledStates = GetPluginEnabledStates(),
				});
			}
			else
			{
				var response = await service.AddOperationToSpace(new AddOperationToSpaceRequest
				{
					SpacePublicId = spaceIdentifier.PublicId,
					OperationName = OperationVM.OperationName,
					Instructions = OperationVM.Instructions,
					AgentPublicId = OperationVM.AgentPublicId,
					PluginEnabledStates = GetPluginEnabledStates(),
				});
				var unsavedId = OperationVM.Id;
				// The editor goes on with the operation the server made: its id, external id and keys.
				OperationVM.BackingModel = new OperationMemento(response.Operation);
				OperationVM.Saved = true;
				Messenger.PublishOnThreadPool(new OperationSavedEvent { UnsavedId = unsavedId, SavedId = response.Operation.OperationPublicId });
			}

			await DialogService.ShowToastAsync(ToastType.Success, ClientResources.Global_ItemSavedSuccessfully);
		}
		catch (Exception ex)
		{
			Log.Error("An error occurred while attempting to save an operation.", ex);
			await DialogService.ShowErrorAsync(ShellResources.Global_ProblemCommunicatingWithServer);
		}
	}

	/// <summary>
	/// Only plugins whose EnabledState differs from Default are included. With the design-time
	/// sample, Plugin1 (Default) is omitted and Plugin2 maps to Enabled. Throws if called before
	/// Populate has filled PluginsProxy.
	/// </summary>
	private Dictionary<Guid, Galrobex.Platform.RpcServiceModel.RpcMessages.EnabledState> GetPluginEnabledStates()
	{
		var collection = PluginsProxy.Items;

		if (collection is null)
			throw new InvalidOperationException($"{nameof(PluginsProxy)}.{nameof(PluginsProxy.Items)} is null.");

		return collection.Where(x => x.EnabledState != Galrobex.Platform.RpcServiceModel.RpcMessages.EnabledState.Default)
			.ToDictionary(x => x.PluginPublicId, x => x.EnabledState);
	}

	public override async Task<ValidationCompleteEventArgs> ValidateAsync(string propertyName, object value)
	{
		// Agent validation is delegated to OperationVM's AgentPublicId rules, passing the agent's
		// UserPublicId, or null when no agent is selected. The errors are re-labelled under
		// SelectedAgent.
		if (propertyName == nameof(SelectedAgent))
		{
			var agentVM = value as SpaceAgentVM;

			var userPublicId = agentVM?.UserPublicId;
			var baseResult = await OperationVM.ValidateAsync(nameof(OperationVM.AgentPublicId), userPublicId);

			return new ValidationCompleteEventArgs(propertyName, baseResult.Errors);
		}

		return await base.ValidateAsync(propertyName, value);
	}

	internal static class OperationMessageDesignTime
	{
		internal static OperationMessage GetMessage()
		{
			var plugins = new List<EnvironmentPluginMessage>()
			{
				new EnvironmentPluginMessage()
				{
					PluginName = "Plugin1",
					PluginNameForStringParser = "Plugin1",
					EnabledState = Galrobex.Platform.RpcServiceModel.RpcMessages.EnabledState.Default,
					PluginPublicId = Guid.NewGuid()
				},
				new EnvironmentPluginMessage()
				{
					PluginName = "Plugin2",
					PluginNameForStringParser = "Plugin2",
					EnabledState = Galrobex.Platform.RpcServiceModel.RpcMessages.EnabledState.Enabled,
					PluginPublicId = Guid.NewGuid()
				}
			};

			var agentIds = AgentsVM.DesignTimePopulation.GetSpaceAgentMessages()
				.Select(message => message.PublicId)
				.ToList();

			var random = new Random();
			// Chooses a random agent from the design-time agent list.
			var agentPublicId = agentIds[random.Next(agentIds.Count)];

			// Builds 50 lines, each "line n" followed by 0 to 200 'x' characters, because the
			// upper bound of Random.Next is exclusive.
			string instructions = string.Join(Environment.NewLine,
				Enumerable.Range(1, 50).Select(i => $"line {i}{new string('x', new Random().Next(0, 201))}"));

			return new OperationMessage()
			{
				OperationPublicId = Guid.NewGuid(),
				ExternalId = Guid.NewGuid(),
				AccessKey1 = Guid.NewGuid(),
				AccessKey2 = Guid.NewGuid(),
				OperationName = "OperationTestName",
				AgentPublicId = agentPublicId,
				Instructions = instructions,
				OperationEnvironment = new OperationEnvironmentMessage()
				{
					PublicId = Guid.NewGuid(),
					Plugins = plugins
				}
			};
		}
	}
}

public class OperationSavedEvent
{
	public Guid UnsavedId { get; init; }
	public Guid SavedId { get; init; }
}
