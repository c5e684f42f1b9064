/*
 * Finds the storage provider by taking the app's main control, looking up its top level and
 * returning that top level's provider; it throws InvalidOperationException when no top level is
 * found.
 */
using System;
using Avalonia.Controls;
using Avalonia.Platform.Storage;
using Galrobex.Shell.ApplicationModel;

namespace Galrobex.Shell.FileSystem;

internal class AvaloniaStorageResolver : IAvaloniaStorageResolver
{
    public IStorageProvider GetStorageProvider()
    {
        var control = new AvaloniaMainControlResolver().GetMainControl();

        var topLevel = TopLevel.GetTopLevel(control);
        return topLevel?.StorageProvider ?? throw new InvalidOperationException($"{nameof(TopLevel)}.{nameof(TopLevel.GetTopLevel)}({control}) returned null.");
    }
}
