/*
 * Drives the secret editor form. It checks the entered value against the text-secret policy.
 * Saving either updates an already saved secret or adds a new one to the space through
 * ISecretsService. The title follows the SecretVM's token through its PropertyChanged events. A
 * successful add publishes SecretSavedEvent with the old and new ids, and requests close. A duplicate-token RPC failure becomes a form validation error
 * rather than an exception.
 */
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.Windows.Input;
using Calcium;
using Calcium.Messaging;
using Calcium.UIModel.Input;
using Calcium.UIModel.Validation;
using Grpc.Core;
using Galrobex.Platform.EntityModel.DeliveryModel.CollectionMessages;
using Galrobex.Platform.Localizability;
using Galrobex.Platform.RpcServices;
using Galrobex.Platform.Secrecy;
using Galrobex.Platform.Secrecy.CollectionMessages;
using Galrobex.Platform.Secrecy.Policies;
using Galrobex.Platform.SpaceModel;
using Galrobex.Shell;
using Galrobex.Shell.ComponentModel;
using Galrobex.Shell.ComponentModel.Composition;
using Galrobex.Shell.UI;
using Galrobex.Platform.Secrecy.RpcSecretsService;

namespace Galrobex.Platform.UI;

public class SecretEditorVM:ValidatingVMBase, INotifyDataErrorInfo, IChildrenContainer,
IMessageSubscriber<SpaceSecretsChangedEvent>
{
    private readonly ISpaceIdentifier spaceIdentifier;
    private readonly ChildrenContainer childrenContainer;
    private readonly SecretVM secretVM;
    private AsyncActionCommand saveCommand;
    private string secretValue;
    System.Collections.IEnumerable IChildrenContainer.Children => childrenContainer.Children;
    /// <summary>
    /// The resolver is fetched on first use by SaveAsync or ValidateAsync, not when the object is
    /// built.
    /// </summary>
    private readonly Lazy<IResourceResolver> resourceResolver = new Lazy<IResourceResolver>(() => Dependency.Resolve<IResourceResolver>());

    [SetsRequiredMembers]
    public SecretEditorVM(ISpaceIdentifier spaceIdentifier): base(() => ClientResources.Secrets_SecretView_Title_Format01)
    {
        this.spaceIdentifier = spaceIdentifier ?? throw new ArgumentNullException(nameof(spaceIdentifier));
        if (UIEnvironment.DesignTime)
        {
            this.SecretVM = this.GetSecretVMForDesignTime();
        }
        // Registering SecretValue routes its changes through ValidateAsync; the resulting errors
        // feed DataErrorNotifier.HasErrors, which gates the save command.
        this.DataErrorNotifier.AddValidationProperty(nameof(this.SecretValue), () => this.SecretValue);
        Func<object> func = () => this.SecretVM;
        this.childrenContainer = new ChildrenContainer(func);
    }

    private void SetTitle()
    {
        this.OnPropertyChanged(nameof(Title));
        this.OnPropertyChanged(nameof(Header));
    }
    

    private void SetTitleFunc()
    {
        this.TitleFunc = () => String.Format(ClientResources.Secrets_SecretView_Title_Format01, this.SecretVM.Token);
    }


    
    public required SecretVM SecretVM
    {
        get => this.secretVM;
        [MemberNotNull(nameof(secretVM))]
        init
        {
            ArgumentNullException.ThrowIfNull(value);
            // At design time the constructor already assigns SecretVM, so an object initializer
            // can replace it. The old handler is detached so the discarded instance no longer
            // drives the title.
            if (this.secretVM != value)
            {
                if (this.secretVM != null)
                {
                    this.secretVM.PropertyChanged -= HandleSecretVMPropertyChanged;
                }
                this.secretVM = value;
                // TitleFunc must be set before SetTitle raises Title and Header, so that bindings
                // read the new token.
                SetTitleFunc();
                this.secretVM.PropertyChanged += HandleSecretVMPropertyChanged;
                SetTitle();
            }
        }
    }

    private void HandleSecretVMPropertyChanged(object sender, PropertyChangedEventArgs e)
    {
        if (e.PropertyName == nameof(SecretVM.Token))
        {
            SetTitle();
            // A changed token is no longer the one the server found in the space.
            DataErrorNotifier.RemovePropertyError("__Validation__", valueExistsErrorId);
            OnPropertyChanged(nameof(ValidationError));
        }
    }

    private static readonly Guid valueExistsErrorId = Guid.Parse("5f0e3b55-8f3a-4c1e-9d55-0f1b0a6c2e71");

    /// <summary>
    /// Created on first access; the command's can-execute check uses IsSaveEnabledAsync, which
    /// SaveAsync asks first, so the editor's errors and those of its SecretVM refuse a save.
    /// </summary>
    public ICommand SaveCommand => this.saveCommand ??= new AsyncActionCommand(this.SaveAsync, this.IsSaveEnabledAsync);

    private async Task<bool> IsSaveEnabledAsync(object arg)
    {
        return !this.DataErrorNotifier.HasErrors && !this.SecretVM.HasErrors;
    }

    private async Task SaveAsync(object arg)
    {
        if (!await this.IsSaveEnabledAsync(arg))
        {
            return;
        }
        ISecretsService service = await Dependency.Resolve<IRpcServiceResolver>().ResolveAsync<ISecretsService>();
        // An update changes the token and description, and the value only when a new one is
        // given; a saved secret otherwise keeps its value.
        if (this.SecretVM.Saved)
        {
            var request = new UpdateTextSecretRequest
            {
                SecretPublicId = this.SecretVM.Id,
                Token = this.SecretVM.Token,
                Description = this.SecretVM.Description,
                SecretValue = String.IsNullOrEmpty(this.SecretValue) ? null : this.SecretValue,
            };

            try
            {
                // On success the update path neither publishes an event nor closes the editor.
                await service.UpdateTextSecret(request);
            }
            catch (RpcException ex)
            {
                HandleRpcException(ex);
            }
        }
        else
        {
            if (String.IsNullOrEmpty(this.SecretValue))
            {
                throw new Exception();
            }
            
            var request = new AddTextSecretToSpaceRequest
            {
                SpacePublicId = spaceIdentifier.PublicId,
                Token = this.secretVM.Token,
                Description = this.secretVM.Description,
                SecretValue = this.SecretValue
            };
            Galrobex.Platform.Secrecy.RpcSecretsService.AddTextSecretToSpaceResponse response;
            try
            {
                response = await service.AddTextSecretToSpace(request);
            }
            catch (RpcException ex)
            {
                // Return here so that a failed add neither publishes SecretSavedEvent nor closes
                // the view.
                HandleRpcException(ex); 
                return;
            }

            // The event pairs the client-side Id with the identifier the service assigned.
            var unsavedId = this.SecretVM.Id;
            var savedId = response.Secret.Id;
            var message = new SecretSavedEvent { SavedId = savedId,  UnsavedId = unsavedId };
            await this.Messenger.PublishAsync(message);
            this.RequestClose();
        }
        return;
        void HandleRpcException(RpcException ex)
        {
            // The detail text is compared exactly. On a match, the duplicate is shown as an error
            // under the "__Validation__" key, and that key makes HasErrors true.
            if (String.Equals(ex.Status.Detail, "the secret exists in the space"))
            {
                DataErrorNotifier.AddPropertyError("__Validation__", new DataValidationError(
                    valueExistsErrorId, ClientResources.Validation_ValueExistsInSpace_Message));
                OnPropertyChanged(nameof(ValidationError));
                return;
            }
            // NotFound is ignored without raising; any other status code is rethrown to the
            // command.
            if (ex.StatusCode == StatusCode.NotFound)
            {
                return;
            }
            throw ex;
        }
    }

    /// <summary>
    /// The form's own error under the "__Validation__" key, such as a token already used in the
    /// space; the editor shows it above Save.
    /// </summary>
    public string? ValidationError => DataErrorNotifier.GetErrors("__Validation__").Cast<object>().FirstOrDefault()?.ToString();

    public string SecretValue
    {
        get => this.secretValue;
        set => this.Set(ref this.secretValue, value);
    }

    public override async Task<ValidationCompleteEventArgs> ValidateAsync(string propertyName, object value)
    {
        if (propertyName == nameof(this.SecretValue))
        {
            // Validation is skipped only for a saved secret with an empty value, because save then
            // keeps the existing value. For example, a new secret with an empty value is still
            // checked against the policy, while a saved one is not.
            if (!(this.secretVM.Saved && String.IsNullOrEmpty(this.secretValue)) && 
                !new TextSecretPolicy(this.resourceResolver.Value).IsValid(this.secretValue, out var errors))
            {
                return new ValidationCompleteEventArgs(propertyName, errors);
            }
        }
        return await base.ValidateAsync(propertyName, value);
    }

    /// <summary>
    /// Only ItemsRemoved changes matter here. If the removed ids include this editor's secret, the
    /// view closes, since it was deleted elsewhere.
    /// </summary>
    Task IMessageSubscriber<SpaceSecretsChangedEvent>.ReceiveMessageAsync(SpaceSecretsChangedEvent message)
    {
        if (message.ChangeType == ChangedEventType.ItemsRemoved)
        {
            if (message.ItemsRemovedArgs == null)
            {
                throw new InvalidOperationException("message.ItemsRemovedArgs must not be null.");
            }
            if (message.ItemsRemovedArgs.Ids.Contains(this.secretVM.Id))
            {
                this.RequestClose();
            }
        }
        return Task.CompletedTask;
    }

    /// <summary>
    /// The CloseViewRequest is published on the thread pool rather than awaited, so callers
    /// continue at once.
    /// </summary>
    private void RequestClose()
    {
        this.Messenger.PublishOnThreadPool(new CloseViewRequest(this));
    }
    private SecretVM GetSecretVMForDesignTime()
    {
        // Gives the designer a sample token and description to show.
        return SecretsVM.CreateSecret("ADesignTimeToken", "A Design Time Description");
    }
}
