/*
 * Tracks one tool's state within a space: whether it is enabled, its presence, and saved and dirty
 * flags, with the id and name read from and written to a ToolMemento. Any property change other
 * than Dirty or Saved marks the VM dirty, including a BackingModel swap, which raises an
 * all-properties change.
 */
using Galrobex.ComponentModel;
using Galrobex.Platform.OperationsModel.RpcOperationsService;
using Galrobex.Platform.Tooling.CollectionMessages;
using System.Diagnostics.CodeAnalysis;

namespace Galrobex.Platform.UI;

public partial class SpaceToolVM : ValidatingVMBase, IIdProvider<Guid>
{
    /// <summary>
    /// Written through Set so each change raises PropertyChanged; the change handler also writes
    /// dirty directly.
    /// </summary>
    private bool saved;
    private bool dirty;
    private bool enabled;
    private ToolPresence toolPresence;
    private ToolMemento model;

    /// <summary>
    /// Gets or sets whether this VM has been saved or not.
    /// </summary>
    public bool Saved { get => saved; set => Set(ref saved, value); }
    /// <summary>
    /// Gets or sets whether this VM is dirty or not (has unsaved data).
    /// </summary>
    public bool Dirty { get => dirty; internal set => Set(ref dirty, value); }
    /// <summary>
    /// Gets whether or not this item (belonging to a space) is enabled in the space. 
    /// </summary>
    /// <remarks>
    /// Is set to true or false when <see cref="AgentVM.SetToolEnabledAsync(object?)"/> is invoked.
    /// </remarks>
    public bool Enabled { get => enabled; set => Set(ref enabled, value); }
    /// <summary>
    /// The component's presence in this Space.
    /// </summary>
    public ToolPresence ToolPresence { get => toolPresence; set => Set(ref toolPresence, value); }

    // IIdProvider
    /// <summary>
    /// Gets the <see cref="Guid"/> from <see cref="ToolMemento.ToolPublicId"/>.
    /// </summary>
    public override Guid Id => model.ToolPublicId;

    /// <summary>
    /// Gets the backing model memento. Changing the model
    /// memento will raise <see cref="ObservableBase.PropertyChanged"/>.
    /// </summary>
    public ToolMemento BackingModel { get => model; set { if (model != value) { model = value; OnPropertyChanged(string.Empty); } } }

    /// <summary>
    /// Creates an instance of <see cref="SpaceToolVM"/>.
    /// </summary>
    [SetsRequiredMembers]
    public SpaceToolVM(ToolMemento model)
    {
        // Assigned before the handler is attached, so Id, ToolPublicId and ToolName read a model
        // from the start.
        this.model = model;
        OnInstantiated();
    }

    /// <summary>
    /// Creates an instance of <see cref="SpaceToolVM"/>.
    /// </summary>
    [SetsRequiredMembers]
    public SpaceToolVM(ToolMemento model, Func<string> titleFunc) : base(titleFunc)
    {
        this.model = model;
        OnInstantiated();
    }

    private void OnInstantiated()
    {
        // The handler writes the field directly, so marking the VM dirty raises no Dirty
        // notification. Saved and Dirty are excluded, so setting either flag never marks the VM
        // dirty again.
        PropertyChanged += (_, args) =>
        {
            if (args.PropertyName != nameof(Dirty) && args.PropertyName != nameof(Saved))
                dirty = true;
        };

        // Starts clean after the handler is attached.
        dirty = false;
    }
    /// <summary>
    /// Gets the ViewModelKindId.
    /// </summary>
    public static readonly Guid ViewModelKindId = Guid.Parse("9ee9439e-8e0b-483a-9cc7-a00965c84ab9");

    /// <summary>
    /// Gets or sets the tool's public id.
    /// </summary>
    public Guid ToolPublicId
    {
        get => model.ToolPublicId;
        // Writes through to the memento and notifies only on an actual change, which also marks
        // the VM dirty through the handler.
        set { if (model.ToolPublicId != value) { model.ToolPublicId = value; OnPropertyChanged(nameof(ToolPublicId)); } }
    }

    /// <summary>
    /// Gets or sets the tool's name.
    /// </summary>
    public string ToolName
    {
        get => model.ToolName;
        // Follows the same write-through rule as ToolPublicId; a name change marks the VM dirty.
        set { if (model.ToolName != value) { model.ToolName = value; OnPropertyChanged(nameof(ToolName)); } }
    }
}
