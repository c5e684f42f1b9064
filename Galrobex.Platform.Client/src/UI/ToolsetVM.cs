/*
 * Wraps a ToolsetMemento as a bindable view model. The external ID and access keys read and write
 * straight through to the memento and notify only when the value actually differs. The tools list
 * is projected into SpaceToolVM items at construction. EditCommand publishes a show-content
 * request keyed by the external ID and a fixed kind ID, with a factory that builds a
 * ToolsetEditorVM around this instance.
 */
using System.Collections.ObjectModel;
using System.ComponentModel.DataAnnotations;
using System.Diagnostics.CodeAnalysis;
using Calcium.Messaging;
using Calcium.UIModel.Input;
using Galrobex.ComponentModel;
using Galrobex.Platform.EntityModel.DeliveryModel.CollectionMessages;
using Galrobex.Platform.Localizability;
using Galrobex.Platform.Tooling.CollectionMessages;
using Galrobex.Shell.UI;


namespace Galrobex.Platform.UI;

public class ToolsetVM : ValidatingVMBase,
    IIdProvider<Guid>
{
    /// <summary>
    /// Fixed identifier sent as ViewModelKindId alongside ContentId on every edit request.
    /// </summary>
    public static readonly Guid ViewModelKindId = Guid.Parse("99d04b64-2531-4dfa-bc8a-2dc2b90d51a6");

    ActionCommand editCommand;
    bool saved;
    bool dirty;

    ToolsetMemento model;

    /// <summary>
    /// Remains null when the memento's Tools is null at construction.
    /// </summary>
    ObservableCollection<SpaceToolVM> tools;

    public System.Windows.Input.ICommand EditCommand
    {
        get
        {
            return this.editCommand ??= new ActionCommand(Edit);
        }
    }

    /// <summary>
    /// The argument is ignored. Both the constructor argument and CreateViewModel point to the same
    /// local factory, and each call of it creates a new editor bound to this instance.
    /// </summary>
    void Edit(object arg)
    {
        ToolsetEditorVM CreateVM()
        {
            return new ToolsetEditorVM
            {
                // The editor VM requires the ToolsetVM to be passed to it.
                ToolsetVM = this
            };
        }

        var request = new ShowContentRequest<ToolsetVM, ToolsetEditorVM>(CreateVM)
        {
            CreateViewModel = CreateVM,
            ContentId = model.ToolsetExternalId,
            ViewModelKindId = ViewModelKindId
        };

        Messenger.PublishOnThreadPool<IShowContentRequest>(request);
    }

    public bool Saved
    {
        get
        {
            return this.saved;
        }
        set
        {
            Set(ref this.saved, value);
        }
    }

    public bool Dirty
    {
        get
        {
            return this.dirty;
        }
        internal set
        {
            Set(ref this.dirty, value);
        }
    }

    /// <summary>
    /// Read from the memento on every access, so after BackingModel is replaced, Id reports the new
    /// model's external ID.
    /// </summary>
    public override Guid Id => this.model.ToolsetExternalId;

    void AddValidatedProperties()
    {
    }

    /// <summary>
    /// Replacing the model raises PropertyChanged with an empty name, which by
    /// INotifyPropertyChanged convention tells bindings that all properties may have changed.
    /// Setting the same instance again raises nothing.
    /// </summary>
    public ToolsetMemento BackingModel
    {
        get => model;
        set
        {
            if (!ReferenceEquals(this.model, value))
            {
                this.model = value;
                this.OnPropertyChanged(string.Empty);
            }
        }
    }

    /// <summary>
    /// Both constructors store the memento, project its tools and run OnInstantiated. The second
    /// one also passes titleFunc to the base. [SetsRequiredMembers] lets callers use them without
    /// setting required members in an initializer.
    /// </summary>
    [SetsRequiredMembers]
    public ToolsetVM(
        ToolsetMemento model)
    {
        this.model = model;

        if (model.Tools != null)
        {
            this.tools = new ObservableCollection<SpaceToolVM>(
                model.Tools.Select(item => new SpaceToolVM(item)));
        }

        OnInstantiated();
    }

    [SetsRequiredMembers]
    public ToolsetVM(
        ToolsetMemento model,
        Func<string> titleFunc) : base(titleFunc)
    {
        this.model = model;

        if (model.Tools != null)
        {
            this.tools = new ObservableCollection<SpaceToolVM>(
                model.Tools.Select(item => new SpaceToolVM(item)));
        }

        OnInstantiated();
    }

    private void OnInstantiated()
    {
        AddValidatedProperties();
    }

    /// <summary>
    /// The inequality check suppresses redundant notifications. For example, writing the same GUID
    /// twice raises PropertyChanged only the first time.
    /// </summary>
    public Guid ToolsetExternalId
    {
        get => this.model.ToolsetExternalId;
        set
        {
            if (this.model.ToolsetExternalId != value)
            {
                this.model.ToolsetExternalId = value;
                this.OnPropertyChanged(nameof(ToolsetExternalId));
            }
        }
    }

    /// <summary>
    /// Setting a new key from regeneration lands here, and the notification is what updates any
    /// bound key display.
    /// </summary>
    public Guid AccessKey1
    {
        get => this.model.AccessKey1;
        set
        {
            if (this.model.AccessKey1 != value)
            {
                this.model.AccessKey1 = value;
                this.OnPropertyChanged(nameof(AccessKey1));
            }
        }
    }

    public Guid AccessKey2
    {
        get => this.model.AccessKey2;
        set
        {
            if (this.model.AccessKey2 != value)
            {
                this.model.AccessKey2 = value;
                this.OnPropertyChanged(nameof(AccessKey2));
            }
        }
    }

    /// <summary>
    /// Only replacing the whole collection raises Tools. Adds and removes inside it are reported by
    /// ObservableCollection itself.
    /// </summary>
    public ObservableCollection<SpaceToolVM> Tools
    {
        get => tools;
        set
        {
            if (!ReferenceEquals(this.tools, value))
            {
                this.tools = value;
                this.OnPropertyChanged(nameof(Tools));
            }
        }
    }
}
