/*
 * Writes to the clipboard of the application's top-level window or view, and reads text back from
 * it. Data objects are passed through as they are; any other content is stored as its ToString
 * text. Each call looks the clipboard up again and throws InvalidOperationException if the
 * application, top level or clipboard is missing.
 */
using Avalonia;
using Avalonia.Input;
using Avalonia.Input.Platform;
using Calcium.Services;
using Galrobex.Shell.ApplicationModel;

namespace Galrobex.Shell.ClipboardModel;

public class ClipboardService : IClipboardService {

    public void CopyToClipboard(object content,
                                string description){
        // Null content is ignored without touching the clipboard.
        if (content is null){
            return;
        }

        Avalonia.Input.Platform.IClipboard clipboard = GetClipboardOrThrow();
        if (content is IAsyncDataTransfer dataObj){
            clipboard.SetDataAsync(dataObj);
        } else{
            clipboard.SetTextAsync(content.ToString());
        }
    }

    private Avalonia.Input.Platform.IClipboard GetClipboardOrThrow(){
        Avalonia.Application app = Application.Current
                ?? throw new InvalidOperationException("Application.Current is null.");

        global::Avalonia.Controls.TopLevel topLevel = app.GetTopLevel()
                  ?? throw new InvalidOperationException("Application.Current.GetTopLevel() returned null.");

        Avalonia.Input.Platform.IClipboard clipboard = topLevel.Clipboard
                    ?? throw new InvalidOperationException("Clipboard is null.");

        return clipboard;
    }

    /// <summary>
    /// Only text is read back, even when a data object was copied.
    /// </summary>
    public async Task<object?> GetClipboardContentsAsync(){
        return await GetClipboardOrThrow().TryGetTextAsync().ConfigureAwait(false);
    }
}
