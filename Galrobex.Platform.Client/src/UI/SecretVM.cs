/*
 * Wraps one SecretMemento for display and editing: its token, lower-cased token, description and
 * creation date read and write straight through to the memento. Token and description are
 * registered for validation, with the token checked by the secret token policy and the description
 * required to be 1 to 128 characters. Any property change other than Dirty marks the row dirty.
 * EditCommand publishes a request to show an editor that holds this same instance, so edits made
 * there change this row and its memento directly.
 */
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.Windows.Input;
using Calcium.Collections;
using Calcium.Messaging;
using Calcium.Services;
using Calcium.UIModel.Input;
using Calcium.UIModel.Validation;
using Galrobex.ComponentModel;
using Galrobex.Platform.EntityModel.DeliveryModel;
using Galrobex.Platform.Localizability;
using Galrobex.Platform.PolicyModel.DynamicPolicies;
using Galrobex.Platform.RpcServices;
using Galrobex.Platform.Secrecy;
using Galrobex.Platform.Secrecy.CollectionMessages;
using Galrobex.Platform.Secrecy.Policies;
using Galrobex.Shell;
using Galrobex.Shell.Commanding;
using Galrobex.Shell.Commanding.ToolbarModel;
using Galrobex.Shell.Logging;
using Galrobex.Shell.UI;
using Galrobex.Threading;
using ProtoBuf.Grpc;

namespace Galrobex.Platform.UI;

public class SecretVM
  : ValidatingVMBase
  , INotifyDataErrorInfo
  , IIdProvider<Guid>
{
	public static readonly Guid ViewModelKindId = Guid.Parse("334b2309-7fc2-4ed0-8d8f-99fea0f58fcb");

	/// <summary>
	/// The title of a secret that has no token yet.
	/// </summary>
	public static string CrudeDefaultTitle => ClientResources.Secrets_NewSecret_Title;

	readonly Lazy<IResourceResolver> resourceResolver = new(() => Dependency.Resolve<IResourceResolver>());
	int tokenLengthMax = 32;
	int descriptionLengthMax = 128;
	SecretTokenPolicy? tokenPolicy;
	TextPolicy? descriptionPolicy;
	bool saved;
	bool dirty;
	ActionCommand editCommand;
	SecretMemento model;

	/// <summary>
	/// The id comes from the memento, so replacing BackingModel changes the Id too.
	/// </summary>
	public override Guid Id => model.Id;

	public bool Saved
	{
		get => saved;
		set => Set(ref saved, value);
	}
	public bool Dirty
	{
		get => dirty;
		private set => Set(ref dirty, value);
	}
	public ICommand EditCommand => editCommand ??= new(EditSecret);
	void EditSecret(object? arg)
	{
		// ContentId is the secret's id, so a handler can match the request to an editor already
		// showing that secret.
		var request = new ShowContentRequest<SecretVM, SecretEditorVM>(CreateVM)
		{
			CreateViewModel = CreateVM,
			ContentId = model.Id,
			ViewModelKindId = ViewModelKindId,
		};
		Messenger.PublishOnThreadPool<IShowContentRequest>(request);

		SecretEditorVM CreateVM()
		{
			var result = new SecretEditorVM(Dependency.Resolve<ISpaceIdentifier>())
			{
				SecretVM = this
			};
			return result;
		}
	}
	public int TokenLengthMax
	{
		get => tokenLengthMax;
		private set => Set(ref tokenLengthMax, value);
	}
	public int DescriptionLengthMax
	{
		get => descriptionLengthMax;
		private set => Set(ref descriptionLengthMax, value);
	}
	public override Task<ValidationCompleteEventArgs> ValidateAsync(string propertyName, object? value)
	{
		switch (propertyName)
		{
		case nameof(Token):
			// Policies are built on first validation and reused afterwards.
			tokenPolicy ??= new(resourceResolver.Value);
			// A valid token falls through to the base validation instead of returning an empty
			// result here.
			if (tokenPolicy.IsValid(value?.ToString(), out var errors))
			{ break; }
			return Task.FromResult(new ValidationCompleteEventArgs(propertyName, errors));
		case nameof(Description):
			// For example, an empty description fails the minimum of 1, and a null one fails
			// because NullAllowed is false.
			descriptionPolicy ??= new(resourceResolver.Value)
			{
				LengthMin = 1,
				LengthMax = 128,
				NullAllowed = false
			};
			if (descriptionPolicy.IsValid(value?.ToString(), out var errors2))
			{ break; }
			return Task.FromResult(new ValidationCompleteEventArgs(propertyName, errors2));
		}
		return base.ValidateAsync(propertyName, value);
	}

	public SecretMemento BackingModel
	{
		get => this.model;
		set
		{
			if (model != value)
			{
				model = value;
				// An empty property name tells bindings that every property may have changed,
				// which matters because all pass-through properties read from the replaced
				// memento.
				OnPropertyChanged(string.Empty);
			}
		}
	}

	[SetsRequiredMembers]
	public SecretVM(SecretMemento model) : base()
	{
		this.model = model;
		OnInstantiated();
	}
	[SetsRequiredMembers]
	public SecretVM(SecretMemento model, Func<string> titleFunc) : base(titleFunc)
	{
		this.model = model;
		OnInstantiated();
	}

	void OnInstantiated()
	{
		// Registers Token and Description with the error notifier, which supplies the
		// INotifyDataErrorInfo errors.
		DataErrorNotifier.AddValidationProperty(nameof(Token), () => Token);
		DataErrorNotifier.AddValidationProperty(nameof(Description), () => Description);
		// Every other property change, including Saved or a BackingModel swap, sets Dirty; Dirty's
		// own change is excluded so the handler does not loop on itself.
		PropertyChanged += (_, args) =>
		{
			if (args.PropertyName != nameof(Dirty))
			{ Dirty = true; }
		};
	}

	#region Pass-through properties
	public string? Token
	{
		get => model.Token;
		// Each pass-through setter writes to the memento and raises a change only when the value
		// differs.
		set
		{
			if (model.Token != value)
			{
				model.Token = value;
				OnPropertyChanged("Token");
			}
		}
	}
	public string? TokenLower
	{
		get => model.TokenLower;
		set
		{
			if (model.TokenLower != value)
			{
				model.TokenLower = value;
				OnPropertyChanged("TokenLower");
			}
		}
	}
	public string? Description
	{
		get => model.Description;
		set
		{
			if (model.Description != value)
			{
				model.Description = value;
				OnPropertyChanged("Description");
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
				OnPropertyChanged("CreationDate");
			}
		}
	}
	#endregion
}
