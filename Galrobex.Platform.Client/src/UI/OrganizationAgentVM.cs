/*
 * Presents one organization agent for listing, editing and validation. Username, Persona,
 * Instructions and temperature read and write through a memento created from the message, and
 * raise change notification only on a real change, while the deployed model view model is chosen
 * once in the constructor. Edit publishes a show-content request keyed by the agent's PublicId,
 * whose factory wraps this instance in an OrganizationAgentEditorVM. Validation sends Username
 * through the organization agent policies and every other property to the base class.
 */
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.Reactive.Disposables;
using System.Runtime.Intrinsics.X86;
using System.Windows.Input;
using Calcium.Messaging;
using Calcium.UIModel.Input;
using Calcium.UIModel.Validation;
using Material.Icons;
using Galrobex.ComponentModel;
using Galrobex.Platform.AgentsModel;
using Galrobex.Platform.AgentsModel.Policies;
using Galrobex.Platform.EntityModel;
using Galrobex.Platform.Localizability;
using Galrobex.Platform.ModelManagement.CollectionMessages;
using Galrobex.Shell.UI;
using Galrobex.Threading;

namespace Galrobex.Platform.UI;

public class OrganizationAgentVM : ValidatingVMBase, IIdProvider<Guid>
{
    public static readonly Guid ViewModelKindId = Guid.Parse("58f29995-ebdd-400e-b3ab-6765deacd00f");

    private readonly OrganizationAgentMemento memento;
    private readonly OrganizationAgentMessage organizationAgent;
    private IDeployedModelVM? deployedModelVM;
    private const float tolerance = 0.000001f;

    public int PersonaMaxLength { get; } = 256;

    public OrganizationAgentVM(OrganizationAgentMessage organizationAgent)
    {
        this.organizationAgent = organizationAgent ?? throw new ArgumentNullException(nameof(organizationAgent));

        memento = new OrganizationAgentMemento(organizationAgent);

        // An HTTP model wins when both are set; with neither, DeployedModelVM stays null.
        if (memento.HttpModel != null)
            deployedModelVM = new HttpModelVM(memento.HttpModel);
        else if (memento.FileModel != null)
        {
            deployedModelVM = new FileModelVM(memento.FileModel);
        }

        PropertyChanged += HandlePropertyChanged;

        // Registers four properties with DataErrorNotifier, each read through a getter closure so
        // validation sees the current value.
        AddValidatedProperties();
    }

    private void HandlePropertyChanged(object? sender, PropertyChangedEventArgs e)
    {
    }

    /// <summary>
    /// Id always comes from the memento's PublicId; the empty setter discards assignments.
    /// </summary>
    public override Guid Id
    {
        get => memento.PublicId;
        protected set { }
    }

    public IDeployedModelVM? DeployedModelVM
    {
        get => deployedModelVM;
        private set => Set(ref deployedModelVM, value);
    }

    public string? Username
    {
        get => memento.Username;
        set
        {
            if (memento.Username != value)
            {
                memento.Username = value;
                OnPropertyChanged();
            }
        }
    }

    public string? Persona
    {
        get => memento.Persona;
        set
        {
            if (memento.Persona != value)
            {
                memento.Persona = value;
                OnPropertyChanged();
            }
        }
    }

    public string? Instructions
    {
        get => memento.Instructions;
        set
        {
            if (memento.Instructions != value)
            {
                memento.Instructions = value;
                OnPropertyChanged();
            }
        }
    }

    public float TemperatureFloatBetween0And1Inclusive
    {
        get => memento.TemperatureFloat;
        set
        {
            // Compares within a tolerance so that float rounding does not count as a change:
            // setting 0.2000001 over 0.2 differs by about 1e-7, which is below 0.000001, so no
            // notification is raised.
            if (System.Math.Abs(memento.TemperatureFloat - value) > tolerance)
            {
                memento.TemperatureFloat = value;
                OnPropertyChanged();
            }
        }
    }

    private string? competencySummary;

    /// <summary>
    /// Kept in a plain field rather than the memento, and starts null.
    /// </summary>
    public string? CompetencySummary
    {
        get => competencySummary;
        set => Set(ref competencySummary, value);
    }

    public Guid UserPublicId => memento.PublicId;

    private bool saved;

    public bool Saved
    {
        get => saved;
        set => Set(ref saved, value);
    }

    private bool selected;

    public bool Selected
    {
        get => selected;
        set => Set(ref selected, value);
    }

    private ActionCommand? editCommand;
    private OrganizationAgentPolicies? policies;
    /// <summary>
    /// Lazy defers resolving the resource resolver until validation first needs policies.
    /// </summary>
    private readonly Lazy<IResourceResolver> resourceResolver = new(() => Dependency.Resolve<IResourceResolver>());

    public ICommand EditCommand => editCommand ??= new ActionCommand(Edit);

    private void Edit(object? arg)
    {
        var showVM = new ShowContentRequest<OrganizationAgentVM, OrganizationAgentEditorVM>(CreateVM)
        {
            CreateViewModel = CreateVM,
            ContentId = memento.PublicId,
            ViewModelKindId = ViewModelKindId
        };

        // Published as IShowContentRequest on the thread pool, with the content keyed by this
        // agent's PublicId and the kind id.
        Messenger.PublishOnThreadPool<IShowContentRequest>(showVM);
        return;

        // Local factory used by the request; the editor receives this same instance, so its edits
        // change this view model and its memento.
        OrganizationAgentEditorVM CreateVM() =>
            new(Dependency.Resolve<ISpaceIdentifier>())
            {
                AgentVM = this
            };
    }

    private void AddValidatedProperties()
    {
        DataErrorNotifier.AddValidationProperty(nameof(Username), () => Username);
        DataErrorNotifier.AddValidationProperty(nameof(Persona), () => Persona);
        DataErrorNotifier.AddValidationProperty(nameof(Instructions), () => Instructions);
        DataErrorNotifier.AddValidationProperty(nameof(CompetencySummary), () => CompetencySummary);
    }

    public override Task<ValidationCompleteEventArgs> ValidateAsync(string propertyName, object? value)
    {
        // Policies are built once, on the first validation, and reused afterwards.
        policies ??= new OrganizationAgentPolicies(resourceResolver.Value);

        // Only an invalid Username returns policy errors here; a valid Username and every other
        // property fall through to the base validation.
        if (propertyName == nameof(Username))
            if (!policies.UsernamePolicy.IsValid(value?.ToString(), out var errors))
                return Task.FromResult(new ValidationCompleteEventArgs(propertyName, errors));

        return base.ValidateAsync(propertyName, value);
    }
}
