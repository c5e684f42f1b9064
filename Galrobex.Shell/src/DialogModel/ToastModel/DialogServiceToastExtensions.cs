/*
 * Maps a ToastType to a symbol placed before the caption, then shows the toast through the dialog
 * service's own two-string ShowToastAsync, passing the optional body through unchanged; a Success
 * toast captioned "Saved" shows "✔ Saved".
 */
using Calcium.Services;

namespace Galrobex.Shell.DialogModel.ToastModel;

/// <summary>
/// Extensions for the dialog service to show toasts
/// </summary>
public static class DialogServiceToastExtensions
{
    /// <summary>
    /// Show a toast on the dialog service
    /// </summary>
    /// <param name="dialogService">The dialog service to interact with.</param>
    /// <param name="toastType">Specifies the type of toast to show.</param>
    /// <param name="caption">Represents the first line of text of the toast.</param>
    /// <param name="body">Oprional message to be shown.</param>
    public static async Task ShowToastAsync(this IDialogService dialogService, ToastType toastType, string caption, string? body = null)
    {
        // Any integer cast to ToastType outside the four defined values reaches the default
        // branch, which throws instead of showing a toast with no marker.
        switch (toastType)
        {
            case ToastType.Success:
                // Two strings cannot bind to this extension's parameters, so the call goes to the
                // IDialogService member and does not recurse.
                await dialogService.ShowToastAsync("✔ " + caption, body);
                break;

            case ToastType.Error:
                await dialogService.ShowToastAsync("❌ " + caption, body);
                break;

            case ToastType.Warning:
                await dialogService.ShowToastAsync("⚠ " + caption, body);
                break;

            case ToastType.Info:
                await dialogService.ShowToastAsync("ℹ " + caption, body);
                break;

            default:
                throw new ArgumentOutOfRangeException(nameof(toastType), toastType, "Unknown ToastType: " + toastType);
        }
    }
}
