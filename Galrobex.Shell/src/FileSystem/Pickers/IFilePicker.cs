/*
 * Lets the user pick files to open, a file to save to, or folders.
 */
using Avalonia.Platform.Storage;
using Calcium.InversionOfControl;

namespace Galrobex.Shell.FileSystem.Pickers;

[DefaultType(typeof(FilePicker), Singleton = true)]
public interface IFilePicker
{
    Task<OpenFilesResult> ShowOpenFilePickerAsync(FilePickerOpenOptions options);

    Task<SaveAsResult> ShowSaveFileAsPickerAsync(FilePickerSaveOptions options);

    Task<FolderPickerResult> ShowFolderPickerAsync(FolderPickerOpenOptions options);
}
