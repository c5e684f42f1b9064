/*
 * Backs the toolset editor screen around one required ToolsetVM. It exposes cached copy commands
 * for the access key and the external ID, and it listens for ToolsetsChangedEvent messages.
 * Supplying the ToolsetVM through the init accessor hooks its change notification and raises Title
 * and Header changes. If a removal message names this toolset's external ID, the editor publishes
 * a close request for itself. Access key regeneration and design-time sample data are declared in
 * the same partial class.
 */
using System.Collections;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.Windows.Input;
using Calcium.Logging;
using Calcium.Messaging;
using Calcium.UIModel.Input;
using Galrobex.Platform.EntityModel.DeliveryModel.CollectionMessages;
using Galrobex.Platform.Localizability;
using Galrobex.Platform.Tooling;
using Galrobex.Shell.ComponentModel;
using Galrobex.Shell.ComponentModel.Composition;
using Galrobex.Shell.UI;
using System;
using Galrobex.Shell;
using Calcium.Services;
using Galrobex.Platform.RpcServices;
using Galrobex.Threading;

namespace Galrobex.Platform.UI;

public partial class ToolsetEditorVM
    : ValidatingVMBase,
    INotifyDataErrorInfo,
    IChildrenContainer,
    IInitializableViewModel,
    IMessageSubscriber<ToolsetsChangedEvent>
{
    /// <summary>
    /// Exposes the wrapped ToolsetVM as the only child through IChildrenContainer. The lambda
    /// captures this and reads the field each time it is called. That matters because at run time
    /// the object initializer assigns toolsetVM only after the constructor has built this
    /// container.
    /// </summary>
    readonly ChildrenContainer childrenContainer;
    readonly ToolsetVM toolsetVM;

    /// <summary>
    /// Created on first access in the matching property getters through ??= and reused afterwards.
    /// </summary>
    ActionCommand copyAccessKeyCommand;
    ActionCommand copyExternalIdCommand;
    AsyncActionCommand<AccessKeyPosition> regenerateAccessKeyCommand;

    IEnumerable IChildrenContainer.Children => this.childrenContainer.Children;

    readonly OneTimeGate shownGate = new();

    /// <summary>
    /// At design time the sample ToolsetVM is assigned here through the init accessor, which C#
    /// allows inside a constructor. At run time the caller's initializer supplies it after this
    /// body returns.
    /// </summary>
    public ToolsetEditorVM()
    {
        if (UIEnvironment.DesignTime)
        {
            this.ToolsetVM = DesignTime.GetToolsetVMForDesignTime();
        }

        this.childrenContainer = new ChildrenContainer(
            new Func<object>(() => this.toolsetVM));
    }

    /// <summary>
    /// Raises change notifications for Title and Header so bound views re-read them once a new
    /// toolset and title function are in place.
    /// </summary>
    private void SetTitle()
    {
        this.OnPropertyChanged(nameof(Title));
        this.OnPropertyChanged(nameof(Header));
    }

    /// <summary>
    /// The title is a lambda rather than a stored string, so the resource is read each time the
    /// title is evaluated.
    /// </summary>
    private void SetTitleFunc( )
    {
        this.TitleFunc = () => ClientResources.ToolsetEditor_Title;
    }

    /// <summary>
    /// Returns early when the gate is not open or at design time, so Populate is never reached with
    /// the sample model.
    /// </summary>
    void IInitializableViewModel.OnViewShown()
    {
        if (!this.shownGate.IsOpen())
        {
            return;
        }

        if (UIEnvironment.DesignTime)
        {
            return;
        }

        Populate();
    }

    /// <summary>
    /// Required and init-only, so every editor is created with a toolset. A null value throws
    /// ArgumentNullException before any field changes.
    /// </summary>
    public required ToolsetVM ToolsetVM
    {
        get => toolsetVM;
        [MemberNotNull(nameof(toolsetVM))]
        init
        {
            if (value == null)
            {
                throw new ArgumentNullException(nameof(value));
            }

            // Only a different instance triggers rewiring. The previous instance's handler is
            // detached first, then the new one is stored, given a title function, subscribed, and
            // announced. Assigning the same instance again does nothing.
            if (!ReferenceEquals(this.toolsetVM, value))
            {
                if (this.toolsetVM != null)
                {
                    this.toolsetVM.PropertyChanged -= HandleToolsetVMPropertyChanged;
                }
                this.toolsetVM = value;
                SetTitleFunc();
                this.toolsetVM.PropertyChanged += HandleToolsetVMPropertyChanged;
                SetTitle();
            }
            if (this.toolsetVM == null)
            {
                throw new InvalidOperationException("pluginVM cannot be null.");
            }
        }
    }

    void HandleToolsetVMPropertyChanged(object? sender, PropertyChangedEventArgs e)
    {
    }

    /// <summary>
    /// Only ItemsRemoved changes are acted on; every other change type completes immediately. A
    /// removal message without ItemsRemovedArgs throws. Otherwise the removed IDs are compared with
    /// this toolset's external ID.
    /// </summary>
    Task IMessageSubscriber<ToolsetsChangedEvent>.ReceiveMessageAsync(ToolsetsChangedEvent message)
    {
        if (message.ChangeType == ChangedEventType.ItemsRemoved)
        {
            if (message.ItemsRemovedArgs == null)
            {
                throw new InvalidOperationException($"{nameof(message.ItemsRemovedArgs)} must not be null.");
            }

            if (message.ItemsRemovedArgs.Ids.Contains(this.toolsetVM.ToolsetExternalId))
            {
                RequestClose();
            }
        }

        return Task.CompletedTask;
    }

    /// <summary>
    /// Publishes a CloseViewRequest carrying this view model as the view to close, using the
    /// messenger's thread-pool publish.
    /// </summary>
    private void RequestClose()
    {
        Messenger.PublishOnThreadPool(new CloseViewRequest(this));
    }

    #region CopyAccessKeyCommand

    /// <summary>
    /// Both copy commands come from a new CopyToClipboardCommandFactory with their own label. They
    /// are built once and cached in their fields.
    /// </summary>
    public ICommand CopyAccessKeyCommand
    {
        get
        {
            return copyAccessKeyCommand ??= new CopyToClipboardCommandFactory("Toolset Access Key").CopyToClipboardCommand;
        }
    }
    #endregion
    #region CopyExternalIdCommand

    public ICommand CopyExternalIdCommand
    {
        get
        {
            return copyExternalIdCommand ??= new CopyToClipboardCommandFactory("Toolset External ID").CopyToClipboardCommand;
        }
    }
    #endregion

    private void Populate()
    {
    }
}
