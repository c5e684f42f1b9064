/*
 * Wraps one operation memento in a view model whose properties read and write straight through to
 * the memento and raise change notices only on real changes. Construction registers OperationName,
 * AgentPublicId and Instructions with the data error notifier. ValidateAsync checks exactly those
 * three against OperationPolicies built on first use, and passes everything else, and every
 * passing value, to the base validator. EditCommand asks the shell, via the messenger, to show an
 * editor bound to this very instance, so edits there land in the same memento.
 */
using System.Diagnostics.CodeAnalysis;
using System.Runtime.CompilerServices;
using System.Windows.Input;
using Avalonia;
using Calcium;
using Calcium.Messaging;
using Calcium.UIModel.Input;
using Calcium.UIModel.Validation;
using Galrobex.ComponentModel;
using Galrobex.Platform.Localizability;
using Galrobex.Platform.OperationsModel.CollectionMessages;
using Galrobex.Platform.OperationsModel.Policies;
using Galrobex.Platform.PolicyModel.DynamicPolicies;
using Galrobex.Platform.Scheduling;
using Galrobex.Platform.UI;
using Galrobex.Shell.UI;
using UIEnvironment = Galrobex.Shell.UIEnvironment;

namespace Galrobex.Platform.UI;

public class OperationVM : ValidatingVMBase, IIdProvider<Guid>
{
    /// <summary>
    /// Sent as ViewModelKindId with every edit request from Edit.
    /// </summary>
    public static readonly Guid ViewModelKindId = Guid.Parse("beecb9b5-06fa-400a-a86c-97914425b758");

    private ActionCommand editCommand;

    public ICommand EditCommand => editCommand ??= new ActionCommand(Edit);

    private void Edit(object arg)
    {
        // This local factory is passed both to the request's constructor and as CreateViewModel;
        // each call makes a new editor bound to this view model.
        OperationEditorVM CreateVM()
        {
            var editor = new OperationEditorVM(Dependency.Resolve<ISpaceIdentifier>())
            {
                OperationVM = this
            };

            return editor;
        }

        // ContentId is the operation's public id, so requests for the same operation share a
        // content id.
        var request = new ShowContentRequest<OperationVM, OperationEditorVM>(CreateVM)
        {
            CreateViewModel = CreateVM,
            ContentId = this.model.OperationPublicId,
            ViewModelKindId = ViewModelKindId
        };

        Messenger.PublishOnThreadPool<IShowContentRequest>(request);
    }

    /// <summary>
    /// Always the memento's OperationPublicId; the setter discards writes, so Id cannot drift from
    /// it.
    /// </summary>
    public override Guid Id
    {
        get => model.OperationPublicId;
        protected set { }
    }

    public required Galrobex.Platform.OperationsModel.CollectionMessages.OperationMemento
        BackingModel
    {
        get => model;
        set
        {
            // Replacing the memento raises PropertyChanged with an empty name, the
            // INotifyPropertyChanged signal that all properties changed, since every property
            // reads from the memento.
            if (model != value)
            {
                model = value;
                OnPropertyChanged(string.Empty);
            }
        }
    }

    /// <summary>
    /// A fixed limit of 64 characters, exposed as a property.
    /// </summary>
    public int OperationNameMaxLength => 64;

    #region AsyncValidation

    /// <summary>
    /// Resolved on first validation rather than at construction.
    /// </summary>
    private readonly Lazy<IResourceResolver> resourceResolver = new
        (() => Dependency.Resolve<IResourceResolver>());

    public override Task<ValidationCompleteEventArgs> ValidateAsync(
        string propertyName, object value)
    {
        // Policies are built once, on the first validation call, from the resolved resources.
        operationPolicies ??= new OperationPolicies(resourceResolver.Value);

        IReadOnlySet<IDataValidationError> errors;

        switch (propertyName)
        {
            case nameof(OperationName):
            {
                // The value is turned into text first; a null value stays null rather than
                // becoming an empty string.
                var validationSucceeded = operationPolicies.OperationNamePolicy.IsValid
                    (value?.ToString(), out errors);

                if (validationSucceeded)
                {
                    // A valid name leaves the switch and still runs the base validation at the
                    // end.
                    break;
                }

                return Task.FromResult(new ValidationCompleteEventArgs
                    (propertyName, errors));
            }

            case nameof(AgentPublicId):
            {
                // The raw object goes to this policy, unlike the name and instructions, which are
                // converted to strings.
                var validationSucceeded = operationPolicies.AgentPublicIdPolicy.IsValid
                    (value, out var uuidErrors);

                if (validationSucceeded)
                {
                    break;
                }

                return Task.FromResult(new ValidationCompleteEventArgs
                    (propertyName, uuidErrors));
            }

            case nameof(Instructions):
            {
                var validationSucceeded = operationPolicies.InstructionsPolicy.IsValid
                    (value?.ToString(), out var instructionsErrors);

                if (validationSucceeded)
                {
                    break;
                }

                return Task.FromResult(new ValidationCompleteEventArgs
                    (propertyName, instructionsErrors));
            }
        }

        // Reached for properties not listed above and for listed ones that passed.
        return base.ValidateAsync(propertyName, value);
    }

    #endregion

    /// <summary>
    /// These names must match the case labels in ValidateAsync, or a registered property would only
    /// ever get base validation.
    /// </summary>
    private void AddValidatedProperties()
    {
        DataErrorNotifier.AddValidationProperty(nameof(OperationName),
            () => OperationName);

        DataErrorNotifier.AddValidationProperty(nameof(AgentPublicId),
            () => AgentPublicId);

        DataErrorNotifier.AddValidationProperty(nameof(Instructions),
            () => Instructions);
    }

    /// <summary>
    /// SetsRequiredMembers lets callers omit BackingModel in an initializer, since the model field
    /// is set here.
    /// </summary>
    [SetsRequiredMembers]
    public OperationVM(
        OperationsModel.CollectionMessages.OperationMemento model)
    {
        this.model = model;
        OnInstantiated();
    }

    /// <summary>
    /// Same as above, with the title function handed to the base class.
    /// </summary>
    [SetsRequiredMembers]
    public OperationVM(
        OperationsModel.CollectionMessages.OperationMemento model,
        Func<string> titleFunc) : base(titleFunc)
    {
        this.model = model;
        OnInstantiated();
    }

    private void OnInstantiated()
    {
        AddValidatedProperties();
    }

    public Guid ExternalId
    {
        get => model.ExternalId;
        set
        {
            // Every property below follows the same guard-then-write pattern: an equal value
            // returns with no change notice.
            if (model.ExternalId == value)
            {
                return;
            }

            model.ExternalId = value;
            OnPropertyChanged();
        }
    }

    public System.Guid AccessKey1
    {
        get => model.AccessKey1;
        set
        {
            if (model.AccessKey1 == value)
            {
                return;
            }

            model.AccessKey1 = value;
            OnPropertyChanged();
        }
    }

    public Guid AccessKey2
    {
        get => model.AccessKey2;
        set
        {
            if (model.AccessKey2 == value)
            {
                return;
            }

            model.AccessKey2 = value;
            OnPropertyChanged();
        }
    }

    public string OperationName
    {
        get => model.OperationName;
        set
        {
            if (model.OperationName == value)
            {
                return;
            }

            model.OperationName = value;
            OnPropertyChanged();
        }
    }

    public Guid OperationPublicId
    {
        get => model.OperationPublicId;
        set
        {
            if (model.OperationPublicId == value)
            {
                return;
            }

            model.OperationPublicId = value;
            OnPropertyChanged();
        }
    }

    public System.Guid AgentPublicId
    {
        get => model.AgentPublicId;
        set
        {
            if (model.AgentPublicId == value)
            {
                return;
            }

            model.AgentPublicId = value;
            OnPropertyChanged();
        }
    }

    public string Instructions
    {
        get => model.Instructions;
        set
        {
            if (model.Instructions == value)
            {
                return;
            }

            model.Instructions = value;
            OnPropertyChanged();
        }
    }

    public OperationsModel.CollectionMessages.OperationEnvironmentMessage
        OperationEnvironment
    {
        get => model.OperationEnvironment;
        set
        {
            if (model.OperationEnvironment == value)
            {
                return;
            }

            model.OperationEnvironment = value;
            OnPropertyChanged();
        }
    }

    /// <summary>
    /// True for operations built by the list proxy and false for ones made by Add.
    /// </summary>
    private bool saved;

    public bool Saved
    {
        get => saved;
        set => Set(ref saved, value);
    }

    private bool dirty;

    public bool Dirty
    {
        get => dirty;
        private set => Set(ref dirty, value);
    }

    private bool selected;

    public bool Selected
    {
        get => selected;
        set => Set(ref selected, value);
    }

    private OperationPolicies operationPolicies;

    private OperationsModel.CollectionMessages.OperationMemento model;
}
