/*
 * Finds the storage provider of the application's top level, through which files are picked.
 */
using Avalonia.Platform.Storage;
using Calcium.InversionOfControl;

namespace Galrobex.Shell.FileSystem;

[DefaultType(typeof(AvaloniaStorageResolver), Singleton = true)]
public interface IAvaloniaStorageResolver
{
    IStorageProvider GetStorageProvider();
}
