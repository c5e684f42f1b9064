/*
 * The space's file storage panel. It lists the entries of the shared "DirectoryItems" collection
 * as FileTreeNode rows and offers toolbar commands over the storage RPC service: upload files
 * picked on disk, download the selected items into a picked folder, create a folder, rename the
 * one selected item and delete the selected items. New folders and uploads go into the single
 * selected folder, or the storage root when no single folder is selected. Results come back as
 * changes of the "DirectoryItems" collection, so nothing is added to the list here.
 */
using System.Collections.ObjectModel;
using Avalonia.Platform.Storage;
using Calcium.MissingTypes.System.Windows.Input;
using Calcium.UIModel.Input;
using Galrobex.Platform.EntityModel.DeliveryModel;
using Galrobex.Platform.IsolatedStorageModel;
using Galrobex.Platform.IsolatedStorageModel.Policies;
using Galrobex.Platform.IsolatedStorageModel.RpcStorageService;
using Galrobex.Platform.Localizability;
using Galrobex.Platform.PolicyModel;
using Galrobex.Platform.RpcServices;
using Galrobex.Shell;
using Galrobex.Shell.Commanding.ToolbarModel;
using Galrobex.Shell.DialogModel;
using Galrobex.Shell.FileSystem.Pickers;
using Galrobex.Threading;
using Material.Icons;
using LocalizedResources = Galrobex.Shell.Localizability.LocalizedResources;

namespace Galrobex.Platform.UI;

public class StorageVM : VMBase
{
	/// <summary>
	/// Number of file bytes sent in each upload message.
	/// </summary>
	const int uploadChunkSize = 64 * 1024;

	readonly OneTimeGate shownGate = new();

	AsyncUICommand? uploadCommand;
	AsyncUICommand? downloadCommand;
	AsyncUICommand? createFolderCommand;
	AsyncUICommand? renameCommand;
	AsyncUICommand? deleteCommand;

	public StorageVM() : base(() => ClientResources.Storage_StorageView_Title)
	{
		Header = new RegionItemHeader(() => ClientResources.Storage_StorageView_Title, () => MaterialIconKind.FolderOutline);
		// Rows are shown in a flat list, so folders use the closed folder icon.
		DirectoryItems = new(message => new FileTreeNode(
			message.RelativePath,
			message.Kind == DirectoryItemKind.Directory,
			false,
			message.SizeInBytes,
			message.CreationTimeUtc,
			message.LastWriteTimeUtc)
		{ Expanded = false });
		// DirectoryItems is set first, because creating a command reads the selection.
		Toolbar = new(new ReadOnlyObservableCollection<IUICommand>(new ObservableCollection<IUICommand>
		{
			UploadCommand,
			DownloadCommand,
			CreateFolderCommand,
			RenameCommand,
			DeleteCommand
		}));
		PropertyChanged += (_, e) =>
		{
			if (e.PropertyName is nameof(Busy))
			{ RefreshCommands(); }
		};
		DirectoryItems.SelectedItems!.CollectionChanged += (_, _) => RefreshCommands();
	}

	public CollectionProxy<FileTreeNode, DirectoryItemMessage, string> DirectoryItems { get; }

	public ToolbarVM Toolbar { get; }

	public AsyncUICommand UploadCommand => uploadCommand ??= new(UploadAsync, _ => Task.FromResult(!Busy))
	{
		IconCharacter = MaterialIconKind.Upload.ToString(),
		TextFunc = _ => Task.FromResult(ClientResources.StorageView_UploadToServer_Title)
	};

	public AsyncUICommand DownloadCommand => downloadCommand ??= new(DownloadAsync, _ => Task.FromResult(!Busy && DirectoryItems.SelectedItems?.Count > 0))
	{
		IconCharacter = MaterialIconKind.Download.ToString(),
		TextFunc = _ => Task.FromResult(ClientResources.StorageView_DownloadFromServer_Title)
	};

	public AsyncUICommand CreateFolderCommand => createFolderCommand ??= new(CreateFolderAsync, _ => Task.FromResult(!Busy))
	{
		IconCharacter = MaterialIconKind.FolderPlusOutline.ToString(),
		TextFunc = _ => Task.FromResult(ClientResources.StorageView_CreateNewFolder_Title)
	};

	public AsyncUICommand RenameCommand => renameCommand ??= new(RenameAsync, _ => Task.FromResult(!Busy && DirectoryItems.SelectedItems?.Count == 1))
	{
		IconCharacter = MaterialIconKind.RenameOutline.ToString(),
		TextFunc = _ => Task.FromResult(ClientResources.StorageView_RenameItem_Title)
	};

	public AsyncUICommand DeleteCommand => deleteCommand ??= new(DeleteAsync, _ => Task.FromResult(!Busy && DirectoryItems.SelectedItems?.Count > 0))
	{
		IconCharacter = MaterialIconKind.TrashCanOutline.ToString(),
		TextFunc = _ => Task.FromResult(ClientResources.StorageView_DeleteItems_Title)
	};

	void RefreshCommands()
	{
		UploadCommand.Refresh();
		DownloadCommand.Refresh();
		CreateFolderCommand.Refresh();
		RenameCommand.Refresh();
		DeleteCommand.Refresh();
	}

	/// <summary>
	/// Loads the collection on the first showing of the view only; design-time instances stay
	/// empty.
	/// </summary>
	public void OnViewShown()
	{
		if (!shownGate.IsOpen())
		{ return; }
		if (UIEnvironment.DesignTime)
		{ return; }
		DirectoryItems.Populate(Dependency.Resolve<ICollectionService>()
			.GetReadOnlyCollection<string, DirectoryItemMessage>("DirectoryItems"));
	}

	static Guid SpacePublicId => Dependency.Resolve<ISpaceIdentifier>().PublicId;

	/// <summary>
	/// Item ids are the relative paths of the selected rows.
	/// </summary>
	HashSet<string> GetSelectedItemIds()
		=> DirectoryItems.SelectedItems?.Select(node => node.Path).OfType<string>().ToHashSet() ?? [];

	/// <summary>
	/// The relative path of the single selected folder, or the empty root path otherwise.
	/// </summary>
	string GetTargetDirectory()
		=> DirectoryItems.SelectedItems is [{ IsDirectory: true, Path: { } path }] ? path : string.Empty;

	async Task UploadAsync(object? arg)
	{
		var picked = await Dependency.Resolve<IFilePicker>().ShowOpenFilePickerAsync(new FilePickerOpenOptions
		{
			Title = ClientResources.StorageView_UploadToServer_Title,
			AllowMultiple = true
		});
		if (picked.Files is not { Count: > 0 } files)
		{ return; }

		var directory = GetTargetDirectory();
		await CallServiceAsync("Error uploading files.", service => service.UploadFiles(ReadUploadRequestsAsync(files, directory)));
	}

	/// <summary>
	/// Yields each file as a run of chunks, all carrying the file's id (its relative path in the
	/// target directory) and the bytes still to come after the chunk; an empty file gives one empty
	/// chunk.
	/// </summary>
	static async IAsyncEnumerable<UploadFilesRequest> ReadUploadRequestsAsync(IReadOnlyList<IStorageFile> files, string directory)
	{
		foreach (var file in files)
		{
			var fileId = directory.Length == 0 ? file.Name : directory + "/" + file.Name;
			await using var stream = await file.OpenReadAsync();
			var fileSize = stream.Length;
			var bytesRemaining = fileSize;
			var buffer = new byte[uploadChunkSize];
			int read;
			do
			{
				read = await stream.ReadAsync(buffer);
				bytesRemaining -= read;
				yield return new UploadFilesRequest
				{
					FileId = fileId,
					FileName = file.Name,
					Content = buffer[..read],
					FileSize = fileSize,
					BytesRemaining = bytesRemaining
				};
			}
			while (read > 0 && bytesRemaining > 0);
		}
	}

	async Task DownloadAsync(object? arg)
	{
		var itemIds = GetSelectedItemIds();
		if (itemIds.Count < 1)
		{ return; }

		var picked = await Dependency.Resolve<IFilePicker>().ShowFolderPickerAsync(new FolderPickerOpenOptions
		{
			Title = ClientResources.Storage_DownloadFiles_ChooseFolder_Title
		});
		var folderPath = picked.Folders is [var folder] ? folder.TryGetLocalPath() : null;
		if (folderPath is null)
		{ return; }

		var request = new DownloadFilesRequest
		{
			SpacePublicId = SpacePublicId,
			IncludeItemIds = itemIds
		};
		await CallServiceAsync("Error downloading files.", service => WriteDownloadAsync(service.DownloadFiles(request), Path.GetFullPath(folderPath)));
	}

	/// <summary>
	/// Writes the streamed chunks below the chosen folder, keeping each file's relative path. A
	/// chunk with a new file id closes the previous file and starts the next one. Ids that would
	/// land outside the folder, such as ones going up with "..", are skipped.
	/// </summary>
	async Task WriteDownloadAsync(IAsyncEnumerable<DownloadFilesResponse> chunks, string folderPath)
	{
		FileStream? output = null;
		string? currentFileId = null;
		try
		{
			await foreach (var chunk in chunks)
			{
				if (chunk.FileId != currentFileId)
				{
					output?.Dispose();
					output = null;
					currentFileId = chunk.FileId;
					var targetPath = Path.GetFullPath(Path.Combine(folderPath, chunk.FileId.Replace('\\', '/')));
					var relativePath = Path.GetRelativePath(folderPath, targetPath);
					if (relativePath.StartsWith("..") || Path.IsPathRooted(relativePath))
					{
						Log.Warn($"Skipped downloaded file '{chunk.FileId}' outside the chosen folder.");
						continue;
					}
					Directory.CreateDirectory(Path.GetDirectoryName(targetPath)!);
					output = new FileStream(targetPath, FileMode.Create, FileAccess.Write);
				}
				if (output != null && chunk.Chunk is { Length: > 0 })
				{ await output.WriteAsync(chunk.Chunk); }
			}
		}
		finally
		{
			output?.Dispose();
		}
	}

	async Task CreateFolderAsync(object? arg)
	{
		var parentDirectory = GetTargetDirectory();
		var name = await AskNameAsync(ClientResources.StorageView_CreateNewFolder_Title, parentDirectory, Dependency.Resolve<DirectoryNamePolicy>());
		if (name is null)
		{ return; }

		await CallServiceAsync("Error creating a folder.", service => service.CreateDirectory(new CreateDirectoryRequest
		{
			SpacePublicId = SpacePublicId,
			DirectoryName = name,
			ParentDirectoryRelativePath = parentDirectory
		}));
	}

	async Task RenameAsync(object? arg)
	{
		if (DirectoryItems.SelectedItems is not [{ Path: { } path } node])
		{ return; }

		IPolicy<string> namePolicy = node.IsDirectory
			? Dependency.Resolve<DirectoryNamePolicy>()
			: Dependency.Resolve<FileNamePolicy>();
		var newName = await AskNameAsync(ClientResources.StorageView_RenameItem_Title, path, namePolicy);
		if (newName is null)
		{ return; }

		await CallServiceAsync("Error renaming an item.", service => service.RenameItem(new RenameItemRequest
		{
			SpacePublicId = SpacePublicId,
			ItemId = path,
			NewName = newName
		}));
	}

	async Task DeleteAsync(object? arg)
	{
		var itemIds = GetSelectedItemIds();
		if (itemIds.Count < 1)
		{ return; }
		if (!await DialogService.AskOkToDeleteAsync(itemIds))
		{ return; }

		await CallServiceAsync("Error deleting files.", service => service.DeleteFiles(new DeleteFilesRequest
		{
			SpacePublicId = SpacePublicId,
			IncludeItemIds = itemIds,
			ExcludeItemIds = null
		}), ClientResources.Storage_ErrorDeletingFiles);
	}

	/// <summary>
	/// Asks for a name that the policy checks as it is typed; null when the dialog is cancelled.
	/// </summary>
	async Task<string?> AskNameAsync(string caption, string question, IPolicy<string> namePolicy)
	{
		var dialogResponse = await DialogService.AskQuestionAsync(new TextQuestionEx(question, InputScopeNameValue.Default)
		{
			Caption = caption,
			ValidateFunc = name => Task.FromResult(namePolicy.IsValid(name, out var errors)
				? new PropertyValidationResult(true, [])
				: new PropertyValidationResult(false, errors))
		});
		return dialogResponse.Response.HasValidAnswer ? dialogResponse.Response.Text : null;
	}

	/// <summary>
	/// Runs one storage call inside a busy scope. A denied permission shows the permission
	/// message; any other failure shows errorText, or the communication problem text when none is
	/// given.
	/// </summary>
	async Task CallServiceAsync(string logMessage, Func<IStorageService, Task> call, string? errorText = null)
	{
		var storageService = await Dependency.Resolve<IRpcServiceResolver>().ResolveAsync<IStorageService>();
		using var busy = BusyTracker.EnterBusy();
		try
		{
			await call(storageService);
		}
		catch (Exception ex)
		{
			Log.Error(logMessage, ex);
			await DialogService.ShowErrorAsync(ex is Grpc.Core.RpcException { StatusCode: Grpc.Core.StatusCode.PermissionDenied }
				? LocalizedResources.ShellResources.Permissions_PermissionRequired
				: errorText ?? LocalizedResources.ShellResources.Global_ProblemCommunicatingWithServer);
		}
	}
}
