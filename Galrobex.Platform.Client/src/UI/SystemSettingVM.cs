/*
 * Wraps one server-side system setting so it can be edited and saved. On construction it builds a
 * value editor with a validator from the definition's policy. The editor starts from the stored
 * value if there is one, else from the definition's default, else from a null value of the
 * setting's type. The starting value is recorded as the baseline. Each change in the editor
 * recomputes Dirty against that baseline and refreshes SaveCommand. SaveAsync validates, sends the
 * single value keyed by the definition's PublicId, reports failures in dialogs, and on success
 * makes the saved value the new baseline.
 */
using System.Collections.Concurrent;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.CompilerServices;
using Calcium;
using Calcium.UIModel.Input;
using Calcium.UIModel.Validation;
using Material.Icons;
using Galrobex.ComponentModel;
using Galrobex.Platform.RpcServices;
using Galrobex.Platform.SettingsModel;
using Galrobex.Platform.SettingsModel.RpcMessages;
using Galrobex.Platform.SystemModel;
using Galrobex.Platform.SystemModel.RpcMessages;
using Galrobex.Shell.DialogModel.ToastModel;
using Galrobex.Shell.Localizability;
using Galrobex.Shell.UI;
using ProtoBuf.Grpc;
using LocalizedResources = Galrobex.Shell.Localizability.LocalizedResources;
using RpcException = Grpc.Core.RpcException;
using RpcSystemAdministrationService = Galrobex.Platform.SystemModel.RpcSystemAdministrationService;

namespace Galrobex.Platform.UI
{
    public class SystemSettingVM : ValidatingVMBase, IIdProvider<Guid>, INotifyDataErrorInfo
    {
        private bool saved;
        private bool dirty;
        /// <summary>
        /// Holds the value the editor started from or last saved, and HasDifferentValue compares
        /// against it.
        /// </summary>
        private object originalValue;
        private ISettingValueVM settingValueVM;
        private AsyncUICommand saveCommand;
        /// <summary>
        /// Comes from the definition's PublicId, which is also the proxy key, and the setter
        /// ignores writes.
        /// </summary>
        public override Guid Id
        {
            get =>
                SettingDefinition.PublicId;
            protected set
            {
            }
        }

        public bool Saved
        {
            get => saved;
            set => Set(ref saved, value);
        }

        public bool Dirty
        {
            get => dirty;
            set => Set(ref dirty, value);
        }

        /// <summary>
        /// Builds settingValueVM once. Example: with no stored value and a default IntValue of
        /// 3000, the editor shows 3000 and originalValue is 3000, so typing 3000 back leaves Dirty
        /// false.
        /// </summary>
        private void SetSettingValueVM()
        {
            if (settingValueVM == null)
            {
                var settingValueMemento = BackingModel.SettingValue;
                // The validator built from the definition's policy is the one the value editor
                // checks input with.
                var validator = SettingDefinition.PolicyMessage.Policy.ToValidator();

                if (settingValueMemento != null)
                {
                    settingValueVM = settingValueMemento.ToViewModel(validator);
                }
                else
                {
                    var messageWithDefault =
                        SettingDefinition.DefaultValue ??
                        SettingDefinition.SettingTypeId.ToMessageWithNullValue();

                    settingValueVM = messageWithDefault.ToViewModel(validator);
                }

                originalValue = settingValueVM.Memento.GetObjectValue();
            }

            // Every property change in the value editor recomputes Dirty and the save command's
            // state.
            settingValueVM.PropertyChanged += OnSettingValueVMPropertyChanged;
        }

        private void OnSettingValueVMPropertyChanged(object sender, PropertyChangedEventArgs args)
        {
            // Dirty follows the actual value, so editing back to the original value clears it.
            Dirty = HasDifferentValue();

            SaveCommand.Refresh();
        }

        /// <summary>
        /// Throws rather than returning null, since both constructors assign the editor through
        /// OnInstantiated.
        /// </summary>
        public ISettingValueVM SettingValueVM => settingValueVM ??
                                           throw new
                                               InvalidOperationException(
                                                   $"{nameof(settingValueVM)} should have been assigned.");

        public override bool HasErrors
        {
            get
            {
                // Errors in the value editor count as errors of this setting, which blocks
                // CanSaveAsync. The cast expects the editor to derive from ValidatingVMBase.
                if (settingValueVM != null && ((ValidatingVMBase)settingValueVM).HasErrors)
                {
                    return true;
                }

                return base.HasErrors;
            }
        }

        public override Task<ValidationCompleteEventArgs> ValidateAsync(string propertyName,
            object value)
        {
            return base.ValidateAsync(propertyName, value);
        }

        /// <summary>
        /// Validates the value editor before this object's own properties, so HasErrors is current
        /// when SaveAsync checks it.
        /// </summary>
        public override async Task ValidateAllAsync()
        {
            if (settingValueVM is ValidatingVMBase validatingVM)
            {
                await validatingVM.ValidateAllAsync();
            }

            await base.ValidateAllAsync();
        }

        public AsyncUICommand SaveCommand => saveCommand ??= new AsyncUICommand(SaveAsync,
            CanSaveAsync)
        {
            IconCharacter = MaterialIconKind.ContentSave.ToString(),
            Text = LocalizedResources.ShellResources.Global_Save
        };

        private Task<bool> CanSaveAsync(object arg)
        {
            // Saving needs all three: Dirty set, no validation errors, and a value that differs
            // from originalValue by object.Equals.
            return Task.FromResult(dirty && HasErrors == false && HasDifferentValue());
        }

        private bool HasDifferentValue()
        {
            var newValue = settingValueVM?.Memento.GetObjectValue();

            // object.Equals compares boxed values by content, so 5000 against 5000 is equal and
            // 5000 against 3000 is not, and null against null counts as equal.
            return !Equals(originalValue, newValue);
        }

        private async Task SaveAsync(object arg)
        {
            // Validation runs first and CanSaveAsync is checked again, so input that became
            // invalid after the button was enabled is not sent.
            await ValidateAllAsync();

            bool canSaveResult = await CanSaveAsync(null);

            if (canSaveResult == false)
            {
                return;
            }

            if (settingValueVM == null)
            {
                throw new InvalidOperationException($"{nameof(settingValueVM)} should not be null.");
            }

            ISystemAdministrationService systemAdministrationService =
                await Dependency.Resolve<IRpcServiceResolver>().ResolveAsync<ISystemAdministrationService>(true);

            SettingValueMessage settingValueMessage =
                settingValueVM.Memento.ToSettingValueMessage();

            Guid settingId = SettingDefinition.PublicId;

            // The request carries a map from setting id to value, and here it holds only this
            // setting.
            Dictionary<Guid, SettingValueMessage> settingValues = new()
            {
                {
                    settingId, settingValueMessage
                }
            };

            RpcSystemAdministrationService.SaveSettingsRequest
                request = new RpcSystemAdministrationService.SaveSettingsRequest
                {
                    SettingValues = settingValues
                };

            bool success = false;

            try
            {
                await systemAdministrationService.SaveSettings(request);

                success = true;
            }
            catch (RpcException ex) when (ex.StatusCode == Grpc.Core.StatusCode.PermissionDenied)
            {
                Log.Error("Attempt to save item resulted in permission denied.", ex);

                await DialogService.ShowErrorAsync(
                    LocalizedResources.ShellResources.Permissions_PermissionRequired);
            }
            catch (Exception ex)
            {
                Log.Error("An error occurred while attempting to save an item.", ex);

                await DialogService.ShowErrorAsync(
                    LocalizedResources.ShellResources.Global_ProblemCommunicatingWithServer);
            }

            if (success)
            {
                // The saved value becomes the new baseline, so later edits compare against what
                // was sent to the server.
                originalValue = settingValueVM.Memento.GetObjectValue();
                Dirty = false;

                // Refreshed so the save button disables now that Dirty is false.
                SaveCommand.Refresh();

                await DialogService.ShowToastAsync(ToastType.Information,
                    Platform.Localizability.ClientResources.Global_ItemUpdatedSuccessfully);
            }
        }

        public SystemSettingMemento BackingModel
        {
            get => model;
            set
            {
                if (!ReferenceEquals(model, value))
                {
                    model = value;
                    // An empty property name tells bindings that all properties changed.
                    OnPropertyChanged(string.Empty);
                }
            }
        }

        [SetsRequiredMembers]
        public SystemSettingVM(SystemSettingMemento model)
        {
            this.model = model;

            if (model.SettingValue != null)
            {
                // Wraps the stored value for the SettingValue property, separately from the editor
                // that OnInstantiated builds.
                childSettingValue = new SettingValueVM(model.SettingValue);
            }

            // Runs after model is assigned, because SetSettingValueVM reads BackingModel and
            // SettingDefinition.
            OnInstantiated();
        }

        [SetsRequiredMembers]
        public SystemSettingVM(SystemSettingMemento model, Func<string> titleFunc) : base(titleFunc)
        {
            this.model = model;

            if (model.SettingValue != null)
            {
                childSettingValue = new SettingValueVM(model.SettingValue);
            }

            OnInstantiated();
        }

        private void OnInstantiated()
        {
            SetSettingValueVM();
        }

        public SystemSettingDefinitionMessage SettingDefinition
        {
            get => model.SettingDefinition;
            set
            {
                if (!ReferenceEquals(model.SettingDefinition, value))
                {
                    model.SettingDefinition = value;
                    OnPropertyChanged(nameof(SettingDefinition));
                }
            }
        }

        private SystemSettingMemento model;

        public SettingValueVM SettingValue
        {
            get => childSettingValue;
            // Assigning a child that has a backing model also writes that model into the memento,
            // keeping the two in step. A null child, or one with a null backing model, leaves the
            // memento's value unchanged.
            set
            {
                if (!ReferenceEquals(childSettingValue, value))
                {
                    childSettingValue = value;

                    if (childSettingValue is {BackingModel: not null})
                    {
                        model.SettingValue = childSettingValue.BackingModel;
                    }

                    OnPropertyChanged(nameof(SettingValue));
                }
            }
        }

        private SettingValueVM childSettingValue;
    }
}
