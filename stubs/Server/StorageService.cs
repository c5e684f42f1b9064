/*
 * Part of the server stand-in: the files of a space, kept in the space's folder under the
 * stand-in's storage folder (see Store.StorageFolder). Item ids are paths relative to that folder,
 * with "/" between the parts. Members whose role reads the storage download files, whole folders
 * included; members whose role writes it upload files (into the space the client works in, as the
 * upload names none), make folders, rename and delete items. Every change resends the space's
 * "DirectoryItems". Moving items has no caller in the client and is not served.
 */
using Galrobex.Platform.IsolatedStorageModel.RpcStorageService;
using Galrobex.Platform.RpcServices;
using Galrobex.Platform.Security.PermissionsModel;
using ProtoBuf.Grpc;

namespace Galrobex.ServerStandIn;

public class StorageService(Store store, Deliveries deliveries) : IStorageService
{
	const int ChunkSize = 64 * 1024;

	public async Task<UploadFilesResponse> UploadFiles(IAsyncEnumerable<UploadFilesRequest> requestStream, CallContext context = default)
	{
		var (userId, installationId) = store.Caller(context);
		Guid spaceId;
		lock (store.Sync)
		{
			spaceId = deliveries.SpaceOf(userId, installationId) ?? throw Errors.InvalidArgument("Open a space to upload files to it.");
		}
		string folder = Folder(userId, spaceId, write: true);

		List<string> uploaded = [];
		FileStream? output = null;
		try
		{
			await foreach (var chunk in requestStream.WithCancellation(context.CancellationToken))
			{
				if (uploaded.LastOrDefault() != chunk.FileId)
				{
					output?.Dispose();
					string path = PathOf(folder, chunk.FileId);
					Directory.CreateDirectory(Path.GetDirectoryName(path)!);
					output = new FileStream(path, FileMode.Create, FileAccess.Write);
					uploaded.Add(chunk.FileId);
				}
				await output!.WriteAsync(chunk.Content, context.CancellationToken);
			}
		}
		finally
		{
			output?.Dispose();
			lock (store.Sync)
				deliveries.Changed(spaceId, "DirectoryItems");
		}

		return new UploadFilesResponse { UploadedFileIds = uploaded };
	}

	/// <summary>
	/// Each file in turn as chunks carrying its id and the bytes still to come; an empty file gives
	/// one empty chunk.
	/// </summary>
	public async IAsyncEnumerable<DownloadFilesResponse> DownloadFiles(DownloadFilesRequest request, CallContext context = default)
	{
		var (userId, _) = store.Caller(context);
		string folder = Folder(userId, request.SpacePublicId, write: false);
		var excluded = (request.ExcludeItemIds ?? []).Select(id => PathOf(folder, id)).ToList();
		IEnumerable<string> FilesOf(string path) =>
			Directory.Exists(path) ? Directory.EnumerateFiles(path, "*", SearchOption.AllDirectories)
			: File.Exists(path) ? [path] : throw Errors.NotFound($"There is no item {Id(folder, path)}.");
		var files = (request.IncludeItemIds?.Select(id => PathOf(folder, id)) ?? [folder])
			.SelectMany(FilesOf)
			.Where(file => !excluded.Any(x => file == x || file.StartsWith(x + Path.DirectorySeparatorChar)))
			.Distinct()
			.ToList();

		var buffer = new byte[ChunkSize];
		foreach (var file in files)
		{
			await using var input = File.OpenRead(file);
			long remaining = input.Length;
			do
			{
				int read = await input.ReadAsync(buffer, context.CancellationToken);
				remaining -= read;
				yield return new DownloadFilesResponse { FileId = Id(folder, file), Chunk = buffer[..read], BytesRemaining = remaining, FileSize = input.Length };
			}
			while (remaining > 0);
		}
	}

	public Task<CreateDirectoryResponse> CreateDirectory(CreateDirectoryRequest request, CallContext context = default)
	{
		var (userId, _) = store.Caller(context);
		string folder = Folder(userId, request.SpacePublicId, write: true);
		string path = PathOf(folder, Path.Combine(request.ParentDirectoryRelativePath, Name(request.DirectoryName)));
		if (Directory.Exists(path) || File.Exists(path))
			throw Errors.AlreadyExists("An item with that name exists.");

		Directory.CreateDirectory(path);
		Changed(request.SpacePublicId);
		return Task.FromResult(new CreateDirectoryResponse());
	}

	public Task<RenameItemResponse> RenameItem(RenameItemRequest request, CallContext context = default)
	{
		var (userId, _) = store.Caller(context);
		string folder = Folder(userId, request.SpacePublicId, write: true);
		string path = PathOf(folder, request.ItemId);
		string target = Path.Combine(Path.GetDirectoryName(path)!, Name(request.NewName));
		if (Directory.Exists(target) || File.Exists(target))
			throw Errors.AlreadyExists("An item with that name exists.");

		if (Directory.Exists(path))
			Directory.Move(path, target);
		else if (File.Exists(path))
			File.Move(path, target);
		else
			throw Errors.NotFound("The item does not exist.");

		Changed(request.SpacePublicId);
		return Task.FromResult(new RenameItemResponse());
	}

	public Task<DeleteFilesResponse> DeleteFiles(DeleteFilesRequest request, CallContext context = default)
	{
		var (userId, _) = store.Caller(context);
		string folder = Folder(userId, request.SpacePublicId, write: true);
		List<string> deleted = [];
		foreach (var id in request.IncludeItemIds.Except(request.ExcludeItemIds ?? []))
		{
			string path = PathOf(folder, id);
			if (Directory.Exists(path))
				Directory.Delete(path, recursive: true);
			else if (File.Exists(path))
				File.Delete(path);
			else
				continue;
			deleted.Add(id);
		}

		Changed(request.SpacePublicId);
		return Task.FromResult(new DeleteFilesResponse { DeletedItemIds = deleted });
	}

	public Task<MoveFilesResponse> MoveFiles(MoveFilesRequest request, CallContext context = default) => throw Errors.Unimplemented();

	/// <summary>
	/// The space's folder, when the user's role in the space reads (or writes) its storage.
	/// </summary>
	string Folder(Guid userId, Guid spaceId, bool write)
	{
		lock (store.Sync)
		{
			var role = store.SpaceOf(userId, spaceId).Members[userId];
			if (!(write ? Permissions.Space.Storage.Write.IsAllowedForRole(role) : Permissions.Space.Storage.Read.IsAllowedForRole(role)))
				throw Errors.PermissionDenied();
		}

		string folder = Path.GetFullPath(store.SpaceFolder(spaceId));
		Directory.CreateDirectory(folder);
		return folder;
	}

	/// <summary>
	/// The full path of an item id, which must stay inside the space's folder.
	/// </summary>
	static string PathOf(string folder, string id)
	{
		string path = Path.GetFullPath(Path.Combine(folder, id.Replace('\\', '/')));
		return path.StartsWith(folder + Path.DirectorySeparatorChar) ? path : throw Errors.InvalidArgument("The path leaves the space's storage.");
	}

	static string Id(string folder, string path) => Path.GetRelativePath(folder, path).Replace(Path.DirectorySeparatorChar, '/');

	static string Name(string name) =>
		string.IsNullOrWhiteSpace(name) || name.IndexOfAny(['/', '\\']) >= 0 || name is "." or ".." ? throw Errors.InvalidArgument("That is not a name.") : name;

	void Changed(Guid spaceId)
	{
		lock (store.Sync)
			deliveries.Changed(spaceId, "DirectoryItems");
	}
}
