/*
 * Wraps a SpaceAgentMessage in an editable view model whose Username, Persona, Instructions and
 * temperature properties read and write a SpaceAgentMemento built in the constructor.
 * GetInitialState builds a new memento from the message the constructor received, not the one
 * edits go into. Four properties are registered with DataErrorNotifier, and ValidateAsync checks
 * each one against policies created on first use. EditCommand publishes a request to show an
 * AgentEditorVM bound to this instance, keyed by the agent's public id.
 */
using Avalonia.Interactivity;
using Calcium;
using Calcium.Messaging;
using Calcium.UIModel.Input;
using Calcium.UIModel.Validation;
using Galrobex.ComponentModel;
using Galrobex.Platform.AgentsModel;
using Galrobex.Platform.AgentsModel.Policies;
using Galrobex.Platform.Localizability;
using Galrobex.Platform.PolicyModel;
using Galrobex.Platform.PolicyModel.DynamicPolicies;
using Galrobex.Platform.Policies;
using Galrobex.Platform.SpaceModel;
using Galrobex.Shell.UI;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Net.WebSockets;
using System.Reflection.Metadata;
using System.Runtime.CompilerServices;
using System.Threading.Tasks;
using System.Windows.Input;

namespace Galrobex.Platform.UI;

public class SpaceAgentVM : ValidatingVMBase, IIdProvider<Guid>
{
	public static readonly Guid ViewModelKindId = Guid.Parse("bb5ced33-18b6-4267-b91d-14aef7ab28fe");
	private readonly SpaceAgentMemento memento;
	private readonly SpaceAgentMessage spaceAgentMessage;
	private IDeployedModelVM deployedModelVM;
	/// <summary>
	/// Lazy, so the resolver is looked up only when ValidateAsync first builds the policies.
	/// </summary>
	private readonly Lazy<IResourceResolver> resourceResolver = new(() => Dependency.Resolve<IResourceResolver>());
	/// <summary>
	/// Example: if 0.5000001f is stored and 0.5f is assigned, the difference of about 1e-7 is below
	/// this, so nothing is written and no change is raised.
	/// </summary>
	private const float tolerance = 1e-06f;
	/// <summary>
	/// Held only in this field, so it is not part of the memento that GetCurrentState returns.
	/// </summary>
	private string competencySummary;
	private bool saved;
	private ActionCommand editCommand;
	private SpaceAgentPolicies policies;

	internal SpaceAgentMemento Memento => this.memento;

	internal SpaceAgentMemento GetInitialState()
	{
		return new SpaceAgentMemento(this.spaceAgentMessage);
	}

	internal SpaceAgentMemento GetCurrentState() => this.memento;

	public int PersonaMaxLength { get; } = 256;

	public SpaceAgentVM(SpaceAgentMessage spaceAgent)
	{
		this.spaceAgentMessage = spaceAgent ?? throw new ArgumentNullException(nameof(spaceAgent));
		this.memento = new SpaceAgentMemento(spaceAgent);
		// The memento's HttpModel is checked first; if it carries neither model kind,
		// DeployedModelVM stays null.
		if (this.memento.HttpModel != null)
		{
			this.deployedModelVM = new HttpModelVM(this.memento.HttpModel);
		}
		else if (this.memento.FileModel != null)
		{
			this.deployedModelVM = new FileModelVM(this.memento.FileModel);
		}

		this.PropertyChanged += this.HandlePropertyChanged;
		// Runs after the memento is set, because the registered lambdas read through it.
		this.AddValidatedProperties();
	}

	private void HandlePropertyChanged(object sender, PropertyChangedEventArgs e)
	{

	}

	public override Guid Id
	{
		get => this.memento.PublicId;
		protected set { }
	}

	public IDeployedModelVM DeployedModelVM
	{
		get => this.deployedModelVM;
		private set => this.Set(ref this.deployedModelVM, value);
	}

	public string Username
	{
		get => this.memento.Username;

		set
		{
			// Writing only on a real change means assigning the same text raises no
			// PropertyChanged.
			if (this.memento.Username != value)
			{
				this.memento.Username = value;
				this.OnPropertyChanged();
			}
		}
	}

	public string Persona
	{
		get => this.memento.Persona;

		set
		{
			if (this.memento.Persona != value)
			{
				this.memento.Persona = value;
				this.OnPropertyChanged();
			}
		}
	}

	public string Instructions
	{
		get => this.memento.Instructions;

		set
		{
			if (this.memento.Instructions != value)
			{
				this.memento.Instructions = value;
				this.OnPropertyChanged();
			}
		}
	}

	public float TemperatureFloatBetween0And1Inclusive
	{
		get => this.memento.TemperatureFloat;

		set
		{
			// have to use tolerance for floats, which are imprecise
			if (System.Math.Abs(this.memento.TemperatureFloat - value) > tolerance)
			{
				this.memento.TemperatureFloat = value;
				this.OnPropertyChanged();
			}
		}
	}

	public string CompetencySummary
	{
		get => this.competencySummary;
		set => this.Set(ref this.competencySummary, value);
	}

	public Guid UserPublicId => this.memento.PublicId;

	public bool Saved
	{
		get => this.saved;
		set => this.Set(ref this.saved, value);
	}

	public ICommand EditCommand
	{
		get
		{
			// The command is created on first access and the same instance is returned afterwards.
			return this.editCommand ??= new ActionCommand(
			action: this.Edit);
		}
	}

	private void Edit(object arg)
	{
		// Each editor created gets a space identifier resolved at that moment and this instance as
		// its AgentVM.
		IShellViewModel CreateVM() => new AgentEditorVM(Dependency.Resolve<ISpaceIdentifier>()) { AgentVM = this };
		ShowContentRequest<SpaceAgentVM, AgentEditorVM> showContentRequest = new ShowContentRequest<SpaceAgentVM, AgentEditorVM>(CreateVM)
		{
			CreateViewModel = CreateVM,
			ContentId = this.memento.PublicId,
			ViewModelKindId = ViewModelKindId
		};
		// The request is handed to the messenger's thread-pool publish, and Edit returns without a
		// result.
		this.Messenger.PublishOnThreadPool<IShowContentRequest>(showContentRequest);
	}

	private void AddValidatedProperties()
	{
		this.DataErrorNotifier.AddValidationProperty(nameof(Username), () => this.Username);
		this.DataErrorNotifier.AddValidationProperty(nameof(Persona), () => this.Persona);
		this.DataErrorNotifier.AddValidationProperty(nameof(Instructions), () => this.Instructions);
		this.DataErrorNotifier.AddValidationProperty(nameof(CompetencySummary), () => this.CompetencySummary);
	}

	/// <summary>
	/// Attaches a fixed-id error to Username for a name that already exists, a result the policies
	/// here cannot detect.
	/// </summary>
	internal void AddUsernameAlreadyExistsError()
	{
		this.DataErrorNotifier.AddPropertyError(
			nameof(this.Username),
			new DataValidationError(Guid.Parse("8e2b681f-9ba4-4a67-84ad-22bd8adfff11"), ClientResources.Global_AlreadyExists));
	}

	public override Task<ValidationCompleteEventArgs> ValidateAsync(string propertyName, object value)
	{
		// Policies are built once, on the first validation call, and reused for every later
		// property.
		if (this.policies == null)
		{
			this.policies = new SpaceAgentPolicies(this.resourceResolver.Value);
		}

		switch (propertyName)
		{
			case nameof(this.Username):
				UsernamePolicy usernamePolicy = this.policies.UsernamePolicy;
				// A null value stays null here and goes to the policy as a null string.
				string username = value?.ToString();
				// A failing policy returns its error set straight away; valid values and unlisted
				// property names fall through to base.ValidateAsync.
				if (!usernamePolicy.IsValid(username, out IReadOnlySet<IDataValidationError> errors))
				{
					return Task.FromResult(new ValidationCompleteEventArgs(nameof(this.Username), errors));
				}

				break;

			case nameof(this.Persona):
				TextPolicy personaPolicy = this.policies.PersonaPolicy;
				string persona = value?.ToString();
				if (!personaPolicy.IsValid(persona, out IReadOnlySet<IDataValidationError> personaErrors))
				{
					return Task.FromResult(new ValidationCompleteEventArgs(nameof(this.Persona), personaErrors));
				}

				break;

			case nameof(this.Instructions):
				TextPolicy instructionsPolicy = this.policies.InstructionsPolicy;
				string instructions = value?.ToString();
				if (!instructionsPolicy.IsValid(instructions, out IReadOnlySet<IDataValidationError> instructionErrors))
				{
					return Task.FromResult(new ValidationCompleteEventArgs(nameof(this.Instructions), instructionErrors));
				}

				break;

			case nameof(this.CompetencySummary):
				TextPolicy competencySummaryPolicy = this.policies.CompetencySummaryPolicy;
				string competencySummary = value?.ToString();
				if (!competencySummaryPolicy.IsValid(competencySummary, out IReadOnlySet<IDataValidationError> competencyErrors))
				{
					return Task.FromResult(new ValidationCompleteEventArgs(nameof(this.CompetencySummary), competencyErrors));
				}

				break;
			default:
				break;
		}

		return base.ValidateAsync(propertyName, value);
	}
}
