/*
 * Root view model whose ContentVM holds the screen the root view shows, starting with a
 * ServerConnectionVM resolved when the instance is built. The constructor subscribes the instance
 * to the messenger, so the handlers in the messaging part change ContentVM as messages arrive. The
 * view calls OnViewShown once it is attached, and population then runs behind a gate and never in
 * the designer.
 */
using Calcium;
using Calcium.Logging;
using Galrobex.Platform.Communication.HubInterop;
using Galrobex.Platform.Data;
using Microsoft.Extensions.Logging;
using Galrobex.Platform.Authorization;
using Galrobex.Platform.Client.Communication;
using Galrobex.Platform.Client.Communication.HubServices;
using Galrobex.Platform.Client.Data;
using Galrobex.Platform.Client.Data.Stores;
using Galrobex.Platform.Client.ProjectGraph;
using Galrobex.Platform.Client.UI.MainWindowModel.Members;
using Galrobex.Platform.Communication.HubProtocol;
using Galrobex.Platform.Documentation;
using Galrobex.Platform.Events;
    using Galrobex.Platform.IDE.EntityTypeBrowser;
using Galrobex.Platform.IDE.EntityTypeEditor;
using Galrobex.Platform.IDE.HubInterop.ContainerInformation;
using Galrobex.Platform.IDE.LanguageModel;
using Galrobex.Platform.IDE.LanguageModel.Interop;
using Galrobex.Platform.IDE.ModelPackaging.Workspaces;
using Galrobex.Platform.IDE.ProjectManagement;
using Galrobex.Platform.IDE.WorkspaceView;
using Galrobex.Platform.ModelPackaging;
using Galrobex.Platform.ProjectBuilding;
using Galrobex.Platform.ProjectManagement;
using Galrobex.Platform.UI.EntityRegistration.Components;
using Galrobex.Platform.UpdateChecking;
using GalrobexSharp.ModelManagement.Deployment;
using GalrobexSharp.ModelManagement.Deployment.Client;
using Galrobex.Shell;
using Galrobex.Shell.ApplicationModel.RegionModel;
using Galrobex.Shell.MVVM.ViewModels;
using Galrobex.Shell.UI.Content;
using Galrobex.Shell.UI.Content.DocumentContent;
using Galrobex.Shell.UI.Content.ToolContent;
using Galrobex.Shell.UI.ModelEditing;
using Galrobex.Reactive;
using GalrobexSharp.Runtime;
using System;
using System.Reactive.Linq;
using Galrobex.Platform.UI.UX;
using ColorTextBlock.Avalonia;
using Galrobex.Platform.Client.UI.MainWindowModel.Settings;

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
