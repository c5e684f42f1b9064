/*
 * Tracks state for a setup step that shows progress while updates are checked. Constructing it
 * enters a busy scope through BusyTracker, and Dispose leaves that scope. It exposes a cancel
 * command that must be set at creation and a progress value for the view to bind.
 */
using Avalonia.Controls;
using Galrobex.Shell.Localizability.LocalizedResources;
using System;
using System.Net.Http.Json;
using System.Text.Json;

namespace Galrobex.Platform.UI
{
    public class CheckingForUpdatesVM : VMBase, IDisposable
    {
        private IDisposable busyScope;
        private Calcium.UIModel.Input.IUICommand cancelCheckCommand;
        private int progressPercent;

        public CheckingForUpdatesVM()
            => busyScope = BusyTracker.EnterBusy();
        public void Dispose()
        {
            busyScope?.Dispose();
            // Clearing the field makes a second Dispose call do nothing, so the busy scope is left
            // only once.
            busyScope = null;
        }

        /// <summary>
        /// Required forces the creator to set the command in an object initializer, and the setter
        /// throws on null, so the backing field is never null after construction.
        /// </summary>
        public required Calcium.UIModel.Input.IUICommand CancelCheckCommand { get => cancelCheckCommand; [System.Diagnostics.CodeAnalysis.MemberNotNull(nameof(cancelCheckCommand))] set => Set(ref cancelCheckCommand, value ?? throw new ArgumentNullException(nameof(value))); }

        public int ProgressPercent { get => progressPercent; set => Set(ref progressPercent, value); }
    }
}
