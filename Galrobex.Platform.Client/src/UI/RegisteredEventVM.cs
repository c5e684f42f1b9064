/*
 * Wraps a RegisteredEventMemento as an editable, validating view model, where each property reads
 * from and writes to the memento and raises a change only when the value differs. EventName is
 * checked against the event policies before base validation. The edit command publishes a request
 * that opens an editor bound to this same instance. Swapping BackingModel announces every property
 * at once.
 */
using Calcium.Messaging;
using Calcium.UIModel.Input;
using Calcium.UIModel.Validation;
using Calcium;
using Galrobex.ComponentModel;
using Galrobex.Platform.Eventing.CollectionMessages;
using Galrobex.Platform.Eventing.Policies;
using Galrobex.Platform.Localizability;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.Windows.Input;

namespace Galrobex.Platform.UI
{
    public class RegisteredEventVM : ValidatingVMBase, INotifyDataErrorInfo, IIdProvider<Guid>
    {
        private RegisteredEventPolicies? eventPolicies;
        private bool saved;
        private bool dirty;
        private ActionCommand? editCommand;
        private RegisteredEventMemento model;
        public bool Saved { get => saved; set => Set(ref saved, value); }
        public bool Dirty { get => dirty; private set => Set(ref dirty, value); }
        public ICommand EditCommand => editCommand ??= new ActionCommand(EditSecret);

        private void EditSecret(object? arg)
        {
            // A local function is used so the editor always receives this instance rather than a
            // new view model.
            RegisteredEventEditorVM CreateVM()
            {
                return new RegisteredEventEditorVM(Calcium.Dependency.Resolve<ISpaceIdentifier>())
                {
                    RegisteredEventVM = this
                };
            }

            // The factory is given both to the constructor and to CreateViewModel. ContentId uses
            // the memento's Id, while Id on this class returns PublicId.
            var request = new ShowContentRequest<RegisteredEventVM, RegisteredEventEditorVM>(CreateVM)
            {
                CreateViewModel = CreateVM,
                ContentId = model.Id,
                ViewModelKindId = ViewModelKindId
            };
            Messenger.PublishOnThreadPool<IShowContentRequest>(request);
        }

        public override Task<ValidationCompleteEventArgs> ValidateAsync(string propertyName, object? value)
        {            
            if (propertyName == nameof(EventName))
            {
                // The policies are built on the first EventName validation, which is also when the
                // resource resolver is first resolved.
                if (eventPolicies == null)
                    eventPolicies = new RegisteredEventPolicies(resourceResolver.Value);
                // An invalid name returns its errors at once and skips base validation. A null
                // value is passed on as null for the policy to judge.
                if (!eventPolicies.EventNamePolicy.IsValid(value?.ToString(), out var errors))
                    return Task.FromResult(new ValidationCompleteEventArgs(propertyName, errors));
            }

            return base.ValidateAsync(propertyName, value);
        }

        public int EventNameMaxLength => 32;

        /// <summary>
        /// Id always mirrors the memento's PublicId, and the setter discards assignments.
        /// </summary>
        public override Guid Id
        {
            get => model.PublicId;
            protected set { }
        }

        public RegisteredEventMemento BackingModel
        {
            get => model;
            set
            {
                if (!ReferenceEquals(model, value))
                {
                    model = value;
                    // An empty property name tells listeners that all properties may have changed.
                    OnPropertyChanged(string.Empty);
                }
            }
        }

        /// <summary>
        /// Lazy defers the container lookup until validation needs it.
        /// </summary>
        private readonly Lazy<IResourceResolver> resourceResolver = new(() => Dependency.Resolve<IResourceResolver>());
        [SetsRequiredMembers]
        public RegisteredEventVM(RegisteredEventMemento model)
            =>this.model = model;

        [SetsRequiredMembers]
        public RegisteredEventVM(RegisteredEventMemento model, Func<string> titleFunc) : base(titleFunc)
            => this.model = model;

        public Guid AccessKey1
        {
            get => model.AccessKey1;
            set
            {
                // Setting the same key again raises no notification.
                if (model.AccessKey1 != value)
                {
                    model.AccessKey1 = value;
                    OnPropertyChanged(nameof(AccessKey1));
                }
            }
        }
        public Guid AccessKey2
        {
            get => model.AccessKey2;
            set
            {
                if (model.AccessKey2 != value)
                {
                    model.AccessKey2 = value;
                    OnPropertyChanged(nameof(AccessKey2));
                }
            }
        }
        public string EventName
        {
            get => model.EventName;
            set
            {
                if (model.EventName != value)
                {
                    model.EventName = value;
                    OnPropertyChanged(nameof(EventName));
                }
            }
        }
        public Guid PublicId
        {
            get => model.PublicId;
            set
            {
                if (model.PublicId != value)
                {
                    model.PublicId = value;
                    OnPropertyChanged(nameof(PublicId));
                }
            }
        }
        /// <summary>
        /// The list view model uses this same kind id when it requests an editor for a new event.
        /// </summary>
        public static readonly Guid ViewModelKindId = Guid.Parse("d4f894c3-1e28-4c51-b38f-decf3e4f9680");
    }
}
