/*
 * Backs the secrets list screen: it loads the shared "SpaceSecrets" collection into SecretVM rows,
 * keeps the toolbar's add and delete commands in step with the selection and busy state, and
 * drives deletion through a confirmation dialog and the secrets RPC service. Rows are cached by
 * secret id, so each secret keeps one SecretVM for the life of this view model. New secrets are
 * not saved here; a request is published so that an editor view model is built on demand.
 */
using System.Collections.Concurrent;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using Calcium.Collections;
using Calcium.ComponentModel;
using Calcium.Messaging;
using Calcium.Services;
using Calcium.UIModel.Input;
using Material.Icons;
using Galrobex.ComponentModel;
using Galrobex.Platform.EntityModel.DeliveryModel;
using Galrobex.Platform.Localizability;
using Galrobex.Platform.RpcServices;
using Galrobex.Platform.Secrecy;
using Galrobex.Platform.Secrecy.CollectionMessages;
using Galrobex.Shell;
using Galrobex.Shell.Commanding;
using Galrobex.Shell.Commanding.ToolbarModel;
using Galrobex.Shell.DialogModel;
using Galrobex.Shell.Localizability;
using Galrobex.Shell.UI;
using Galrobex.Threading;
using ProtoBuf.Grpc;
using LocalizedResources = Galrobex.Shell.Localizability.LocalizedResources;

namespace Galrobex.Platform.UI;

public class SecretsVM : VMBase
{
	/// <summary>
	/// Secret id to its row view model, filled by GetSecretVM so later lookups for the same id
	/// reuse the same instance.
	/// </summary>
	readonly ConcurrentDictionary<Guid, SecretVM> vmLookup = new();
	readonly ObservableCollection<IUICommand> toolbarCommands;
	/// <summary>
	/// Maps each new secret's id, which is also the published ViewModelId, to the Id of the editor
	/// created for it; only written in AddSecret.
	/// </summary>
	readonly Dictionary<Guid, Guid> editorIdLookup = new();
	readonly OneTimeGate shownGate = new();

	NewSecretVM newSecretVM;
	ReadOnlyAdaptiveCollection<SecretVM, SecretMessage> adaptiveCollection;
	ReadOnlyObservableCollection<SecretVM> secrets;
	ObservableCollection<SecretVM> selectedItems = new();
	AsyncUICommand? deleteSecretsCommand;

	void AddSecret(object obj)
	{
		if (UIEnvironment.DesignTime)
		{ return; }

		// One id serves as both the new memento's Id and the request's ViewModelId.
		var id = Guid.NewGuid();
		var spaceIdentifier = Dependency.Resolve<ISpaceIdentifier>();
		// CreateViewModel is a deferred factory: the editor and the editorIdLookup entry exist
		// only once whoever handles the request invokes it.
		var request = new ShowViewModelRequest()
		{
			CreateViewModel = () =>
			{
				var editorVM = new SecretEditorVM(spaceIdentifier)
				{
					SecretVM = new(new()
					{
						Id = id,
						CreationDate = DateTime.UtcNow,
						Description = String.Empty,
						Token = $"Token_{DateTime.UtcNow:yyyyMMdd_HHmmss}",
						TokenLower = String.Empty
					},
					() => SecretVM.CrudeDefaultTitle
					)
					{ Saved = false }
				};
				editorIdLookup[id] = editorVM.Id;
				return editorVM;
			},

			ViewModelId = id,
			ViewModelKindId = SecretVM.ViewModelKindId
		};

		Messenger.PublishOnThreadPool(request);
	}
	public NewSecretVM NewSecret
	{
		get => newSecretVM;
		private set => Set(ref newSecretVM, value);
	}


	[SetsRequiredMembers]
	public SecretsVM()
	{
		newSecretVM = new();
		Header = new RegionItemHeader(() => ClientResources.Secrets_SecretsView_Title, () => MaterialIconKind.Key);
		toolbarCommands = new()
		{
			new UICommand(AddSecret)
			{
				IconCharacterFunc = _ => MaterialIconKind.KeyPlus.ToString()
			},
			DeleteSecretsCommand
		};
		Toolbar = new(new ReadOnlyObservableCollection<IUICommand>(toolbarCommands));

		// At design time the list is filled with sample rows at once; otherwise Secrets stays null
		// until OnViewShown calls Populate.
		if (UIEnvironment.DesignTime)
		{
			secrets = new(GetDesignTimeSecrets());
		}
		// Both handlers re-query DeleteSecretsCommand's can-execute, which depends on Busy and the
		// selection count.
		PropertyChanged += SecretsVM_PropertyChanged;
		selectedItems.CollectionChanged += SelectedItems_CollectionChanged;
	}
	void SelectedItems_CollectionChanged(object? sender, System.Collections.Specialized.NotifyCollectionChangedEventArgs e) => DeleteSecretsCommand.Refresh();
	void SecretsVM_PropertyChanged(object? sender, PropertyChangedEventArgs e)
	{
		if (String.Equals(e.PropertyName, nameof(Busy)))
		{ DeleteSecretsCommand.Refresh(); }
	}

	/// <summary>
	/// Loading waits for the first showing of the view rather than construction; the gate decides
	/// whether this call loads, and design-time instances never load.
	/// </summary>
	internal void OnViewShown()
	{
		if (!shownGate.IsOpen())
		{ return; }
		if (UIEnvironment.DesignTime)
		{ return; }
		Populate();
	}

	void Populate()
	{
		var model = Dependency.Resolve<ICollectionService>()
			.GetReadOnlyCollection<Guid, SecretMessage>("SpaceSecrets");
		// The adaptive collection projects each SecretMessage through GetSecretVM and exposes the
		// result as a read-only observable list.
		adaptiveCollection = new(model, GetSecretVM);
		Secrets = adaptiveCollection.ReadOnlyObservableCollection;
	}

	public ReadOnlyObservableCollection<SecretVM> Secrets
	{
		get => secrets;
		private set => Set(ref secrets, value);
	}
	SecretVM GetSecretVM(SecretMessage arg)
	{
		// If two threads race on a new id the factory may run twice, but GetOrAdd stores and
		// returns only one instance. The factory builds from the captured message, not the key.
		var vm = vmLookup.GetOrAdd(
		  arg.Id,
		  id =>
		  {
			  var result = new SecretVM(new(arg), () => "Secret")
			  { Saved = true };
			  return result;
		  }
		);
		return vm;
	}

	public ToolbarVM Toolbar { get; }
	public ObservableCollection<SecretVM> SelectedItems
	{
		get => selectedItems;
		private set => Set(ref selectedItems, value);
	}
	public AsyncUICommand DeleteSecretsCommand => deleteSecretsCommand ??= new(DeleteSecretsAsync, CanDeleteSecretsAsync)
	{
		IconCharacter = MaterialIconKind.TrashCanOutline.ToString()
	};
	/// <summary>
	/// Disabled while busy or with nothing selected; a null selection also counts as disabled
	/// because the null comparison is false.
	/// </summary>
	Task<bool> CanDeleteSecretsAsync(object? arg) => Task.FromResult(!Busy && selectedItems?.Count > 0);

	async Task DeleteSecretsAsync(object? obj)
	{
		if (UIEnvironment.DesignTime)
		{ return; }
		// Works on the live selection collection itself, not a snapshot.
		var items = selectedItems;
		if (items is null || items.Count < 1)
		{ return; }

		// The service is resolved before the user is asked, so a resolution failure surfaces
		// before any confirmation dialog.
		var secretsService = await Dependency.Resolve<IRpcServiceResolver>().ResolveAsync<ISecretsService>(true);
		// The dialog lists each selected token, with null tokens shown as empty strings.
		var deleteOk = await DialogService.AskOkToDeleteAsync(items.Select(vm => vm.Token ?? String.Empty));
		if (!deleteOk)
		{ return; }

		// The busy scope lasts until the method returns, so Busy is set during the RPC and the
		// delete command stays disabled.
		using var busyTracker = BusyTracker.EnterBusy();
		try
		{
			await secretsService.DeleteSecrets(new()
			{
				SecretIds = items.Select(x => x.Id).ToList(),
			}, CallContext.Default);
		}
		catch (Grpc.Core.RpcException rpcException) when (rpcException.StatusCode is Grpc.Core.StatusCode.PermissionDenied)
		{
			Log.Error("Attempt to delete a secret resulted in permission denied.", rpcException);
			await Dependency.Resolve<IDialogService>().ShowErrorAsync(LocalizedResources.ShellResources.Permissions_PermissionRequired);
			return;
		}
		catch (Exception ex)
		{
			Log.Error("Error deleting secrets.", ex);
			await DialogService.ShowErrorAsync(LocalizedResources.ShellResources.Global_ProblemCommunicatingWithServer);
		}
	}

	/// <summary>
	/// Builds an already-saved row with an empty id, a creation time ten minutes in the past and a
	/// lower-cased copy of the token; used for the design-time sample list.
	/// </summary>
	internal static SecretVM CreateSecret(string token, string description)
	{
		var memento = new SecretMemento(new()
		{
			CreationDate = DateTime.UtcNow.AddMinutes(-10),
			Description = description,
			Id = Guid.Empty,
			Token = token,
			TokenLower = token?.ToLower()
		});
		var result = new SecretVM(memento, () => "Secret")
		{ Saved = true };
		return result;
	}

	static ObservableCollection<SecretVM> GetDesignTimeSecrets()
	{
		return new()
		{
			CreateSecret("GitHubPersonalAccessToken", "API key for GitHub"),
			CreateSecret("Finnhub", "API key for Finnhub"),
			CreateSecret("AlphaVantage", "API key for AlphaVantage"),
			CreateSecret("WebCam", "Password for Video Feed"),
		};
	}
}
