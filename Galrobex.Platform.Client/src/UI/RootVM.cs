/*
 * Root view model whose ContentVM holds the screen the root view shows, starting with a
 * ServerConnectionVM resolved when the instance is built. The constructor subscribes the instance
 * to the messenger, so the handlers in the messaging part change ContentVM as messages arrive. The
 * view calls OnViewShown once it is attached, and population then runs behind a gate and never in
 * the designer.
 */
using Calcium;
using Calcium.Logging;
using Galrobex.Platform.Data;
using Microsoft.Extensions.Logging;
using Galrobex.Shell;
using Galrobex.Shell.ApplicationModel.RegionModel;
using System;
using System.Reactive.Linq;
using ColorTextBlock.Avalonia;

namespace Galrobex.Platform.UI
{
    public partial class RootVM : Calcium.UIModel.ViewModelBase
    {
        /// <summary>
        /// Set when the setup screen is chosen, and cleared by setup completion, by sign-in
        /// messages or when setup is found complete; while it is set, space-selection messages are
        /// dropped.
        /// </summary>
        private bool disregardSpaceChangedMessage = false;
        /// <summary>
        /// Lazy, so the logger is resolved from the container on first use rather than when the
        /// view model is built.
        /// </summary>
        private readonly Lazy<ILog> log = new Lazy<ILog>(
            () => Dependency.Resolve<ILog>()
        );
        private object contentVM = Dependency.Resolve<ServerConnectionVM>();
        private readonly Galrobex.Threading.OneTimeGate shownGate = new();

        public RootVM() 
        {
            // Message Subscriptions
            Messenger.Subscribe(this);                        
        }

        public object ContentVM
        {
            get => contentVM;
            // The setter is private, so only this class's handlers and population code change the
            // shown screen; Set raises change notification for the bound ContentControl.
            private set => Set(ref contentVM, value);
        }
        public void OnViewShown()
        {
            // Populate runs only when shownGate.IsOpen() returns true, and never in design-time
            // previews.
            if (!shownGate.IsOpen())
                return;
            if (Galrobex.Shell.UIEnvironment.DesignTime)
                return;
            Populate();
        }
    }
}
