/*
 * Wraps one space invitation memento for display and lets the user accept or reject it. Each data
 * property reads the memento's matching member and writes to it only when the value differs, then
 * raises a change notification. Each command resolves the invitations service and sends a request
 * carrying InvitationPublicId. It reports the outcome through the dialog service: an error dialog
 * for RPC failures, an error toast for any other failure, and a success toast when a response
 * comes back.
 */
#pragma warning disable RS8370
#pragma warning disable IDE1006 // Naming Styles

using Calcium.UIModel.Input;
using Grpc.Core;

using Galrobex.Platform.InvitationsModel;
using Galrobex.Platform.InvitationsModel.CollectionMessages;

using Galrobex.Platform.Localizability;
using Galrobex.Platform.RpcServices;
using Galrobex.Shell.DialogModel.ToastModel;
using Galrobex.Shell.Localizability;
using ProtoBuf.Grpc;
using System.Diagnostics.CodeAnalysis;
using Galrobex.ComponentModel;
using Galrobex.Shell;
using LocalizedResources = Galrobex.Shell.Localizability.LocalizedResources;
using RpcInvitationsService = Galrobex.Platform.InvitationsModel.RpcInvitationsService;

namespace Galrobex.Platform.UI;
public class SpaceInvitationVM : ValidatingVMBase, IIdProvider<Guid>
{
    /// <summary>
    /// Fixed identifier shared by every instance of this view model type, unlike the per-invitation
    /// Id.
    /// </summary>
    public static readonly Guid ViewModelKindId = Guid.Parse("edc6f1c5-7ae9-4d49-850d-b75f07ccfc3b");

    private AsyncUICommand acceptInvitationCommand;
    private AsyncUICommand rejectInvitationCommand;
    private SpaceInvitationMemento model;

    /// <summary>
    /// Id always mirrors the backing model's invitation id; the setter discards any assigned value,
    /// so only swapping BackingModel changes Id.
    /// </summary>
    public override Guid Id
    {
        get => BackingModel.InvitationPublicId;
        protected set { }
    }

    public AsyncUICommand AcceptInvitationCommand =>
        acceptInvitationCommand ??= new(AcceptInvitationAsync, CanAcceptInvitationAsync);

    /// <summary>
    /// The command is enabled only while not Busy; an exception raised while evaluating is returned
    /// as a faulted task rather than thrown.
    /// </summary>
    private Task<bool> CanAcceptInvitationAsync(object arg)
    {
        try
        {
            bool canExecute = true;
            return Task.FromResult(!Busy & canExecute);
        }
        catch (Exception ex)
        {
            return Task.FromException<bool>(ex);
        }
    }

    private async Task AcceptInvitationAsync(object obj)
    {
        // At design time no service call is made, so the previewer never reaches the RPC layer.
        if (UIEnvironment.DesignTime)
            return;

        // The busy scope is disposed when the block exits, whether the call succeeded, failed, or
        // resolving the service threw.
        using (BusyTracker.EnterBusy())
        {
            // Resolution sits outside the try, so a failure to resolve the service is not caught
            // here and propagates out of the command.
            IInvitationsService svc = await Dependency.Resolve<IRpcServiceResolver>().ResolveAsync<IInvitationsService>();
            var req = new RpcInvitationsService.AcceptSpaceInvitationRequest
            {
                InvitationPublicId = InvitationPublicId,
            };

            // This stays null if either catch runs, which is how the success toast below is
            // skipped after a failure.
            RpcInvitationsService.AcceptSpaceInvitationResponse? response = null;

            try
            {
                response = await svc.AcceptSpaceInvitation(req, CallContext.Default);
            }
            catch (RpcException rpce)
            {
                // Status errors from the remote call get a modal error dialog; any other exception
                // gets an error toast instead.
                Log.Error("An RPC error occurred while accepting a space invitation.", rpce);
                await DialogService.ShowErrorAsync(LocalizedResources.ShellResources.Global_ProblemCommunicatingWithServer);
            }
            catch (Exception e)
            {
                Log.Error("An unknown error occurred while accepting a space invitation.", e);
                await DialogService.ShowToastAsync(ToastType.Error, LocalizedResources.ShellResources.Global_UnknownError_Toast);
            }

            if (response is not null)
            {
                await DialogService.ShowToastAsync(ToastType.Success, ClientResources.Invitations_InvitationAccepted);
            }
        }
    }

    public AsyncUICommand RejectInvitationCommand =>
        rejectInvitationCommand ??= new(RejectInvitationAsync, CanRejectInvitationAsync);

    /// <summary>
    /// Uses the same rule as CanAcceptInvitationAsync.
    /// </summary>
    private Task<bool> CanRejectInvitationAsync(object arg)
    {
        try
        {
            bool canExecute = true;
            return Task.FromResult(!Busy & canExecute);
        }
        catch (Exception ex)
        {
            return Task.FromException<bool>(ex);
        }
    }

    /// <summary>
    /// Follows AcceptInvitationAsync step for step, but sends a reject request instead.
    /// </summary>
    private async Task RejectInvitationAsync(object obj)
    {
        if (UIEnvironment.DesignTime)
            return;

        using (BusyTracker.EnterBusy())
        {
            IInvitationsService svc = await Dependency.Resolve<IRpcServiceResolver>().ResolveAsync<IInvitationsService>();
            var req = new RpcInvitationsService.RejectSpaceInvitationRequest
            {
                InvitationPublicId = InvitationPublicId,
            };

            RpcInvitationsService.RejectSpaceInvitationResponse? response = null;

            try
            {
                response = await svc.RejectSpaceInvitation(req, CallContext.Default);
            }
            catch (RpcException rpce)
            {
                Log.Error("An RPC error occurred while rejecting a space invitation.", rpce);
                await DialogService.ShowErrorAsync(LocalizedResources.ShellResources.Global_ProblemCommunicatingWithServer);
            }
            catch (Exception e)
            {
                Log.Error("An unknown error occurred while rejecting a space invitation.", e);
                await DialogService.ShowToastAsync(ToastType.Error, LocalizedResources.ShellResources.Global_UnknownError_Toast);
            }

            if (response is not null)
            {
                await DialogService.ShowToastAsync(ToastType.Success, ClientResources.Invitations_InvitationIgnored);
            }
        }
    }

    /// <summary>
    /// Replacing the memento raises a change notification with an empty property name, which tells
    /// bindings that every property may have changed. Comparison is by reference, so assigning the
    /// same instance does nothing, while an equal but distinct instance still notifies.
    /// </summary>
    public SpaceInvitationMemento BackingModel
    {
        get => model;
        set
        {
            if (!ReferenceEquals(model, value))
            {
                model = value;
                OnPropertyChanged(string.Empty);
            }
        }
    }

    /// <summary>
    /// Both constructors store the memento directly without raising change notifications; the
    /// second also forwards titleFunc to the base constructor.
    /// </summary>
    [SetsRequiredMembers]
    public SpaceInvitationVM(SpaceInvitationMemento model)
    {
        this.model = model;
    }

    [SetsRequiredMembers]
    public SpaceInvitationVM(SpaceInvitationMemento model, Func<string> titleFunc)
        : base(titleFunc)
    {
        this.model = model;
    }

    /// <summary>
    /// Each property below reads through to the memento and writes to it only when the value
    /// differs, then notifies under its own name, so assigning the same value again raises no
    /// event.
    /// </summary>
    public Guid InvitationPublicId
    {
        get => model.InvitationPublicId;
        set
        {
            if (model.InvitationPublicId != value)
            {
                model.InvitationPublicId = value;
                OnPropertyChanged(nameof(InvitationPublicId));
            }
        }
    }

    public DateTime CreationDate
    {
        get => model.CreationDate;
        set
        {
            if (model.CreationDate != value)
            {
                model.CreationDate = value;
                OnPropertyChanged(nameof(CreationDate));
            }
        }
    }


    /// <summary>
    /// String properties compare with the string != operator, so null and an empty string count as
    /// different values and switching between them notifies.
    /// </summary>
    public string? InvitationMessage
    {
        get => model.InvitationMessage;
        set
        {
            if (model.InvitationMessage != value)
            {
                model.InvitationMessage = value;
                OnPropertyChanged(nameof(InvitationMessage));
            }
        }
    }

    public Guid InvitedByUserPublicId
    {
        get => model.InvitedByUserPublicId;
        set
        {
            if (model.InvitedByUserPublicId != value)
            {
                model.InvitedByUserPublicId = value;
                OnPropertyChanged(nameof(InvitedByUserPublicId));
            }
        }
    }

    public string? InvitedByUsername
    {
        get => model.InvitedByUsername;
        set
        {
            if (model.InvitedByUsername != value)
            {
                model.InvitedByUsername = value;
                OnPropertyChanged(nameof(InvitedByUsername));
            }
        }
    }

    public string? SpaceName
    {
        get => model.SpaceName;
        set
        {
            if (model.SpaceName != value)
            {
                model.SpaceName = value;
                OnPropertyChanged(nameof(SpaceName));
            }
        }
    }

    public Guid SpacePublicId
    {
        get => model.SpacePublicId;
        set
        {
            if (model.SpacePublicId != value)
            {
                model.SpacePublicId = value;
                OnPropertyChanged(nameof(SpacePublicId));
            }
        }
    }

    public Security.PermissionsModel.InvitationSpaceRoleId InvitationSpaceRoleId
    {
        get => model.InvitationSpaceRoleId;
        set
        {
            if (model.InvitationSpaceRoleId != value)
            {
                model.InvitationSpaceRoleId = value;
                OnPropertyChanged(nameof(InvitationSpaceRoleId));
            }
        }
    }
}
