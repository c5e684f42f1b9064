/*
 * Shows the platform's open-file, save-file and folder pickers and wraps what they return in small
 * result objects. Each call fetches the storage provider anew from the resolver, so it uses
 * whatever top level is current at that moment.
 */
using Avalonia.Platform.Storage;
using Calcium;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace Galrobex.Shell.FileSystem.Pickers;

public class OpenFilesResult
{
    /// <summary>
    /// The list the open picker returned, passed through unchanged.
    /// </summary>
    public IReadOnlyList<IStorageFile> Files { get; init; }
}

public class SaveAsResult
{
    /// <summary>
    /// Null when the save picker returns null.
    /// </summary>
    public IStorageFile? File { get; init; }
}

public class FolderPickerResult
{
    public IReadOnlyList<IStorageFolder> Folders { get; init; }
}

public class FilePicker : IFilePicker
{
    private readonly IAvaloniaStorageResolver storageResolver;

    public FilePicker(IAvaloniaStorageResolver storageResolver)
    {
        this.storageResolver = storageResolver;
    }

    public async Task<OpenFilesResult> ShowOpenFilePickerAsync(FilePickerOpenOptions options)
    {
        // A null options argument fails here, before any picker is shown.
        AssertArg.IsNotNull(options, nameof(options));

        var result = await this.storageResolver.GetStorageProvider().OpenFilePickerAsync(options);
        return new OpenFilesResult() { Files = result };
    }

    public async Task<SaveAsResult> ShowSaveFileAsPickerAsync(FilePickerSaveOptions options)
    {
        var result = await this.storageResolver.GetStorageProvider().SaveFilePickerAsync(options);
        return new SaveAsResult() { File = result };
    }

    public async Task<FolderPickerResult> ShowFolderPickerAsync(FolderPickerOpenOptions options)
    {
        var result = await this.storageResolver.GetStorageProvider().OpenFolderPickerAsync(options);
        return new FolderPickerResult() { Folders = result };
    }
}
