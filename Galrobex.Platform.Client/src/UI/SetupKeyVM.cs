/*
 * Wizard step in which the user enters a setup access key. The key must parse as a non-empty Guid
 * and must be accepted by the remote anonymous user service. Two paths reach that service:
 * ValidateAsync, run through ValidateAllAsync by CanProceedAsync and by the Next command, and the
 * throttled pipeline built in SetupAccessKeyValidation, which checks the key after typing pauses
 * and advances the wizard on success. Both paths report a rejection under the same error id on
 * AccessKey, and Next stays enabled only while no errors are recorded.
 */
using Calcium;
using Calcium.UIModel.Validation;
using Galrobex.Platform.AnonymousUserModel;
using Galrobex.Platform.Localizability;
using Galrobex.Shell.Localizability.LocalizedResources;
using ReactiveUI;
using System;
using System.Linq;
using System.Reactive.Linq;
using System.Reactive.Threading.Tasks;
using System.Threading.Tasks;
using Galrobex.Threading;
using RpcAnonymousUserService = Galrobex.Platform.AnonymousUserModel.RpcAnonymousUserService;

namespace Galrobex.Platform.UI
{
    public partial class SetupKeyVM : ValidatingVMBase, IInitializableViewModel, IWizardStep
    {
        private readonly Action<IWizardStep> proceed;
        /// <summary>
        /// Lazy delays getting the resolver until the first remote check reads Value.
        /// </summary>
        private readonly Lazy<IRpcServiceResolver> serviceResolver;

        [Obsolete("This constructor is for design-time use only. Please use the constructor with parameters.", true)]
        public SetupKeyVM()
            : this((vm) => { })
        {
        }

        /// <summary>
        /// The key is checked as it is typed; a valid key moves the wizard on through proceed.
        /// </summary>
        public SetupKeyVM(Action<IWizardStep> proceed)
            : base(() => ClientResources.Setup_SetupKey_Title)
        {
            this.proceed = proceed ?? throw new ArgumentNullException(nameof(proceed));
            serviceResolver = new(() => Dependency.Resolve<IRpcServiceResolver>());
            DataErrorNotifier.AddValidationProperty(nameof(AccessKey), () => AccessKey);

            if (!Galrobex.Shell.UIEnvironment.DesignTime)
                SetupAccessKeyValidation();
        }

        /// <summary>
        /// Holds the pipeline subscription so Dispose can stop it.
        /// </summary>
        private IDisposable accessKeyValidationSubscription;
        private readonly OneTimeGate shownGate = new OneTimeGate();
        private Calcium.UIModel.Input.AsyncUICommand nextCommand;

        void IInitializableViewModel.OnViewShown()
        {
            if (shownGate.IsOpen() == false)
                return;

            if (Galrobex.Shell.UIEnvironment.DesignTime)
                return;

            Populate();
        }

        private void Populate() { }

        public async Task<bool> CanProceedAsync()
        {
            await ValidateAllAsync();
            // A blank or rejected key leaves an error here, so the wizard cannot move past this
            // step.
            return !DataErrorNotifier.HasErrors;
        }

        public Calcium.UIModel.Input.AsyncUICommand NextCommand => nextCommand ??= new Calcium.UIModel.Input.AsyncUICommand(NextAsync, canExecute: IsNextEnabledAsync) { TextFunc = arg => Task.FromResult(ShellResources.Global_Next) };
        /// <summary>
        /// The error list is read each time this is queried, so the button becomes enabled again
        /// once a later check removes the Invalid error.
        /// </summary>
        private Task<bool> IsNextEnabledAsync(object arg) => Task.FromResult(!DataErrorNotifier.HasErrors);
        public bool NextVisible { get => true; }

        private async Task NextAsync(object arg)
        {
            // Validating again here covers a key typed less than 500 ms before Next, which the
            // throttled pipeline has not checked yet.
            await ValidateAllAsync();
            if (!HasErrors)
                proceed(this);
        }

        /// <summary>
        /// Throttle waits until AccessKey has stayed unchanged for 500 ms. DistinctUntilChanged
        /// skips a value equal to the last one checked, for example when a character is typed and
        /// then deleted. Switch drops the result of an older remote check once a newer value
        /// arrives. ObserveOn moves the result to the UI thread before errors change or the wizard
        /// advances. WhenAnyValue also emits the current value on subscribe, so an empty key is
        /// marked invalid after the first pause.
        /// </summary>
        private void SetupAccessKeyValidation()
            => accessKeyValidationSubscription = Observable.Switch(this
                .WhenAnyValue(vm => vm.AccessKey)
                .Throttle(TimeSpan.FromMilliseconds(500))
                .DistinctUntilChanged()
                .Select(text =>
                    Observable.FromAsync(() => ValidateAccessKeyAsync(text))))
                .ObserveOn(new Avalonia.Threading.AvaloniaSynchronizationContext(Avalonia.Threading.Dispatcher.UIThread, Avalonia.Threading.DispatcherPriority.Normal))
                .Subscribe(isValid =>
                {
                    if (isValid)
                    {
                        DataErrorNotifier.RemovePropertyError(nameof(AccessKey), ErrorIds.Invalid);
                        // A valid key advances the wizard without the user pressing Next.
                        proceed(this);
                    }
                    else
                        DataErrorNotifier.AddPropertyError(nameof(AccessKey), new Calcium.UIModel.Validation.DataValidationError(ErrorIds.Invalid, SharedResources.Global_Invalid));
                });

        private async Task<bool> ValidateAccessKeyAsync(string text)
        {
            // Blank text, text that is not a Guid and the empty Guid are rejected locally, so
            // "abc" returns false without contacting the service.
            if (String.IsNullOrWhiteSpace(text) || !Guid.TryParse(text, out var guid) || guid == Guid.Empty)
            {
                return false;
            }

            try
            {
                var isValid = await IsAccessKeyValidAsync(guid);
                return isValid;
            }
            catch
            {
                // Every failure, including service resolution, counts as invalid. A fault would
                // otherwise end the Rx subscription and stop all later automatic checks.
                return false;
            }
        }

        public void Dispose()
            => accessKeyValidationSubscription?.Dispose();

        private string accessKey;

        public string AccessKey { get => accessKey; set => Set(ref accessKey, value); }

        internal Guid GetAccessKeyGuid()
        {
            // Guid.Parse throws on a null or malformed key, so this only gives a result once
            // validation has accepted the key.
            return Guid.Parse(this.accessKey);
        }

        /// <summary>
        /// Only AccessKey is handled here, and other properties go to the base. Unlike the
        /// pipeline, an exception from the remote call is not caught here and propagates to the
        /// caller.
        /// </summary>
        public override async Task<ValidationCompleteEventArgs> ValidateAsync(string propertyName, object value)
        {
            if (propertyName == nameof(AccessKey))
            {
                if (value is not null
                    && Guid.TryParse(value.ToString(), out var guid)
                    && guid != Guid.Empty)
                {
                    if (await IsAccessKeyValidAsync(guid))
                        return new ValidationCompleteEventArgs(propertyName);
                }

                // Local and remote rejections both produce one error with the id the pipeline also
                // uses.
                return new ValidationCompleteEventArgs(propertyName, new[] { new Calcium.UIModel.Validation.DataValidationError(ErrorIds.Invalid, SharedResources.Global_Invalid) });
            }

            return await base.ValidateAsync(propertyName, value);
        }

        private async Task<bool> IsAccessKeyValidAsync(Guid guid)
        {
            // The service is resolved on every check, and the response's Valid flag is the answer.
            var service = await serviceResolver.Value.ResolveAsync<Galrobex.Platform.RpcServices.IAnonymousUserService>();
            var response = await service.ValidateSetupAccessKey(new RpcAnonymousUserService.ValidateSetupAccessKeyRequest { AccessKey = guid });
            return response.Valid;
        }

        private static class ErrorIds
        {
            /// <summary>
            /// A fixed id lets the pipeline add and remove exactly this error among AccessKey's
            /// errors.
            /// </summary>
            internal static readonly Guid Invalid = new Guid("c30eb42b-059f-47d6-aeb7-1305cc27d846");
        }
    }
}
