/*
 * Wraps a plugin's per-environment memento for editing. Most properties pass straight through to
 * the memento and raise change notification only when the value actually differs. Enabled is
 * derived: an explicit enabled or disabled state wins, and the Default state falls back to
 * EnabledDefault. Replacing BackingModel announces a change to every property at once.
 */
using Galrobex.ComponentModel;
using Galrobex.Platform.PluginManagement.CollectionMessages;
using Galrobex.Platform.RpcServiceModel.RpcMessages;
using System;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;

namespace Galrobex.Platform.UI;

public class EnvironmentPluginVM : ValidatingVMBase, INotifyDataErrorInfo, IIdProvider<Guid>
{

    public static readonly Guid ViewModelKindId = Guid.Parse("4565865d-d260-453a-b09f-f0616e37d587");

    private bool enabledDefault;
    private EnvironmentPluginMemento model;

    public required bool EnabledDefault
    {
        get => enabledDefault;
        set => Set(ref enabledDefault, value);
    }

    /// <summary>
    /// Example: with EnabledState Default and EnabledDefault true, the plugin counts as enabled.
    /// Disabled gives false whatever the default, and any other state, Enabled included, gives
    /// true.
    /// </summary>
    private bool IsEnabled()
        => model.EnabledState switch
        {
            EnabledState.Default => enabledDefault,
            EnabledState.Disabled => false,
            _ => true
        };

    public bool Enabled
    {
        get => IsEnabled();
        set
        {
            // Comparing with the effective value means that setting true while Default already
            // resolves to true keeps the Default state instead of pinning it to Enabled.
            if (value == IsEnabled())
            {
                return;
            }
            // This writes the memento directly and skips the EnabledState setter, so only Enabled
            // is announced, not EnabledState.
            model.EnabledState = value ? EnabledState.Enabled : EnabledState.Disabled;
            OnPropertyChanged(nameof(Enabled));
        }
    }

    public required string DescriptionForStringParser { get; init; }

    public EnvironmentPluginMemento BackingModel
    {
        get => model;
        set
        {
            if (model != value)
            {
                model = value;
                // An empty property name tells listeners that all properties changed, since every
                // wrapped value may differ in the new memento.
                OnPropertyChanged(String.Empty);
            }
        }
    }

    /// <summary>
    /// SetsRequiredMembers lets callers skip the required initializers, so EnabledDefault starts
    /// false unless it is set.
    /// </summary>
    [SetsRequiredMembers]
    public EnvironmentPluginVM(EnvironmentPluginMemento model)
    {
        this.model = model;
    }

    [SetsRequiredMembers]
    public EnvironmentPluginVM(EnvironmentPluginMemento model, Func<string> titleFunc) : base(titleFunc)
    {
        this.model = model;
    }

    public Guid PluginPublicId
    {
        get => model.PluginPublicId;
        set
        {
            if (model.PluginPublicId != value)
            {
                model.PluginPublicId = value;
                OnPropertyChanged(nameof(PluginPublicId));
            }
        }
    }

    public string PluginName
    {
        get => model.PluginName;
        set
        {
            if (model.PluginName != value)
            {
                model.PluginName = value;
                OnPropertyChanged(nameof(PluginName));
            }
        }
    }

    public string PluginNameForStringParser
    {
        get => model.PluginNameForStringParser;
        set
        {
            if (model.PluginNameForStringParser != value)
            {
                model.PluginNameForStringParser = value;
                OnPropertyChanged(nameof(PluginNameForStringParser));
            }
        }
    }

    public EnabledState EnabledState
    {
        get => model.EnabledState;
        set
        {
            if (model.EnabledState != value)
            {
                model.EnabledState = value;
                OnPropertyChanged(nameof(EnabledState));
                OnPropertyChanged(nameof(Enabled));
            }
        }
    }

    public Guid Id => model.Id;
}
