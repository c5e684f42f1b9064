/*
 * Edits an agent tool's plugin settings. The required PluginVM drives the title, and its settings
 * dictionary becomes one typed setting VM per entry for display and saving. The init accessor
 * moves the property-change subscription to the new plugin VM so the title follows the plugin's
 * name. The VM also listens for plugin-removal messages and closes itself when its plugin is
 * removed. The extension class below chooses the concrete setting VM from the definition's
 * SettingTypeId and supplies an empty value of that type when no stored value exists.
 */
using Calcium;
using Calcium.Logging;
using Calcium.Messaging;
using Galrobex.ComponentModel;
using Galrobex.Platform.EntityModel.DeliveryModel.CollectionMessages;
using Galrobex.Platform.Localizability;
using Galrobex.Platform.ModelManagement.CollectionMessages.Policies;
using Galrobex.Platform.PluginManagement.CollectionMessages;
using Galrobex.Platform.SettingsModel;
using Galrobex.Platform.UI.PluginModel;
using Galrobex.Shell;
using Galrobex.Shell.ComponentModel;
using Galrobex.Shell.ComponentModel.Composition;
using Galrobex.Shell.UI;
using Galrobex.Threading;
using System.Collections;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;

namespace Galrobex.Platform.UI;

/// <summary>
/// View model for editing the plugin settings of an agent tool.
/// </summary>
[System.Diagnostics.CodeAnalysis.SuppressMessage("Style", "IDE1006:Naming Styles", Justification = "File has specific naming -- can't fix.")]
public partial class AgentToolVM : ValidatingVMBase, IChildrenContainer, IMessageSubscriber<PluginsChangedEvent>
{
    // container for children managed by this vm.
    private readonly ChildrenContainer childrenContainer;
    // don't call Resolve twice by storing the result.
    private readonly Lazy<HttpModelPolicies> policies = new(() => Dependency.Resolve<HttpModelPolicies>());
    // just a gate to open and close; checked when the view is shown.
    private readonly OneTimeGate shownGate = new();
    /// <summary>
    /// Set only through the PluginVM init accessor; saving, HasErrors, the children container and
    /// the removal check all read it.
    /// </summary>
    private readonly PluginVM pluginVM;

    IEnumerable IChildrenContainer.Children => childrenContainer.Children;

    /// <summary>
    /// Creates an instance of <see cref="AgentToolVM"/>.
    /// </summary>
    public AgentToolVM()
    {
        // just for design time -- set something so data shows up.
        if (UIEnvironment.DesignTime)
        {
            // Goes through the init accessor, so an object initializer that later sets PluginVM
            // replaces this design-time value and unhooks its handler.
            this.PluginVM = GetPluginVMForDesignTime();
        }

        // supplies the plugin VM to the children container.
        Func<object> pluginModelGetter = () => pluginVM;

        // The getter reads the field when it is called rather than capturing its value now, so
        // children see the PluginVM that the object initializer assigns after this constructor
        // returns.
        childrenContainer = new ChildrenContainer(pluginModelGetter);
    }

    /// <summary>
    /// Only raises change notifications; the title text comes from TitleFunc, which must already be
    /// set.
    /// </summary>
    private void SetTitle()
    {
        OnPropertyChanged(nameof(Title));
        OnPropertyChanged(nameof(Header));
    }

    /// <summary>
    /// The format reads PluginVM.PluginName each time the title is evaluated, so a rename shows
    /// once SetTitle raises the notifications.
    /// </summary>
    private void SetTitleFunc() => TitleFunc = () => string.Format(ClientResources.AgentTool_Title_Format1, PluginVM.PluginName);

    /// <summary>
    /// Called when the view is shown. 
    /// </summary>
    internal void OnViewShown()
    {
        // when this method determines it's OK to populate, then continue -- otherwise return to skip population.
        if (!shownGate.IsOpen()) return;
        // prohibit population at design time (no data available).
        if (UIEnvironment.DesignTime) return;

        Populate();
    }

    /// <summary>
    /// Populates the UI.
    /// </summary>
    void Populate()
    {
    }

    /// <summary>
    /// Gets the model sent by the model selector VM.
    /// </summary>
    public required PluginVM PluginVM
    {
        get => pluginVM;
        [MemberNotNull(nameof(pluginVM))]
        init
        {
            // A null value throws before any state changes; assigning the same instance does
            // nothing.
            if (value == null) throw new ArgumentNullException(nameof(value));

            if (pluginVM != value)
            {
                // Detaches from the replaced VM so it no longer refreshes this title, for example
                // when the design-time value set in the constructor is overwritten.
                if (pluginVM != null) pluginVM.PropertyChanged -= HandlePluginVMPropertyChanged;

                // set the new pending VM
                pluginVM = value;

                // TitleFunc is installed before SetTitle so that listeners re-reading Title get
                // the new plugin's name.
                SetTitleFunc();

                pluginVM.PropertyChanged += HandlePluginVMPropertyChanged;
                SetTitle();
                SetCollectionValues(pluginVM.Settings);
                // SaveVisible is computed from PluginSettings, so it is announced separately after
                // the collection is rebuilt.
                OnPropertyChanged(nameof(SaveVisible));
            }

            if (pluginVM == null) throw new InvalidOperationException($"{nameof(pluginVM)} cannot be null.");
        }
    }

    /// <summary>
    /// Rebuilds PluginSettings in the dictionary's enumeration order. A null dictionary leaves
    /// PluginSettings null, which hides Save and makes SaveAsync log and return; an empty
    /// dictionary gives an empty collection, which also hides Save.
    /// </summary>
    private void SetCollectionValues(Dictionary<PluginSettingDefinitionMessage, PluginSettingMessage> settings)
    {
        if (settings == null)
        {
            PluginSettings = null;
            return;
        }

        PluginSettings = new();
        foreach (var kvp in settings)
        {
            // Throws NotImplementedException for an unrecognised setting type, which escapes the
            // PluginVM init accessor.
            var plugSetting = kvp.Key.ToViewModel(kvp.Value);
            PluginSettings.Add(plugSetting);
        }
    }

    private void HandlePluginVMPropertyChanged(object sender, PropertyChangedEventArgs e)
    {
        // Other plugin property changes are ignored; only a rename affects the title.
        if (e.PropertyName == nameof(PluginVM.PluginName)) SetTitle();
    }

    Task IMessageSubscriber<PluginsChangedEvent>.ReceiveMessageAsync(PluginsChangedEvent message)
    {
        // Only removals matter; other change types complete without action, and a removal message
        // without its id list throws.
        if (message.ChangeType == ChangedEventType.ItemsRemoved)
        {
            if (message.ItemsRemovedArgs is null) throw new InvalidOperationException($"{nameof(message.ItemsRemovedArgs)} must not be null.");

            // Closes when any removed id equals this plugin's public id; for example, removing ids
            // {A, B} closes the tool for plugin B.
            if (message.ItemsRemovedArgs.Ids.Contains(pluginVM.PluginPublicId))
                RequestClose();
        }
        return Task.CompletedTask;
    }

    /// <summary>
    /// Requests closing the pane (since a single thread is used, "closing" in
    /// this case means destroying whatever data this VM holds onto).
    /// </summary>
    private void RequestClose() => Messenger.PublishOnThreadPool(new CloseViewRequest(this));

    private ObservableCollection<IPluginSettingVM>? pluginSettings;
    /// <summary>
    /// Replacing the collection raises its change notification through Set; SetCollectionValues
    /// raises the SaveVisible change itself.
    /// </summary>
    public ObservableCollection<IPluginSettingVM>? PluginSettings
    {
        get => pluginSettings;
        set => Set(ref pluginSettings, value);
    }

    /// <summary>
    /// Gets plugin data for use in design-time scenarios.
    /// </summary>
    /// <returns></returns>
    private PluginVM GetPluginVMForDesignTime()
    {
        // First throws if the design-time data holds no plugin messages.
        var pluginMessage = AgentToolsVM.DesignTime.GetPluginMessages().First();
        return new(new(pluginMessage));
    }
}

static class PluginSettingDefinitionMessageExtensions
{
    internal static IPluginSettingVM ToViewModel(this PluginSettingDefinitionMessage definitionMessage, PluginSettingMessage? settingMessage)
    {
        // Every branch attaches the definition and wraps the stored SettingValue, or a new message
        // typed to match the definition when the setting message or its value is null. For
        // example, an IntValue definition with no stored setting gets an int VM around an empty
        // IntValue message. Every value VM gets ISettingValidator.NoErrorValidator.
        return definitionMessage.SettingTypeId switch
        {
            SettingTypeId.IntValue => new PluginSettingIntVM()
            {
                PluginSettingDefinition = definitionMessage,
                SettingValueIntVM = new SettingValueIntVM(new(settingMessage?.SettingValue ?? new() { SettingTypeId = SettingTypeId.IntValue }), ISettingValidator.NoErrorValidator),
            },
            SettingTypeId.FloatValue => new PluginSettingFloatVM()
            {
                PluginSettingDefinition = definitionMessage,
                SettingValueFloatVM = new SettingValueFloatVM(new(settingMessage?.SettingValue ?? new() { SettingTypeId = SettingTypeId.FloatValue }), ISettingValidator.NoErrorValidator),
            },
            SettingTypeId.BoolValue => new PluginSettingBoolVM()
            {
                PluginSettingDefinition = definitionMessage,
                SettingValueBoolVM = new SettingValueBoolVM(new(settingMessage?.SettingValue ?? new() { SettingTypeId = SettingTypeId.BoolValue }), ISettingValidator.NoErrorValidator),
            },
            SettingTypeId.GuidValue => new PluginSettingGuidVM()
            {
                PluginSettingDefinition = definitionMessage,
                SettingValueGuidVM = new SettingValueGuidVM(new(settingMessage?.SettingValue ?? new() { SettingTypeId = SettingTypeId.GuidValue }), ISettingValidator.NoErrorValidator),
            },
            SettingTypeId.DateTimeValue => new PluginSettingDateTimeVM()
            {
                PluginSettingDefinition = definitionMessage,
                SettingValueDateTimeVM = new SettingValueDateTimeVM(new(settingMessage?.SettingValue ?? new() { SettingTypeId = SettingTypeId.DateTimeValue }), ISettingValidator.NoErrorValidator),
            },
            SettingTypeId.LongValue => new PluginSettingLongVM()
            {
                PluginSettingDefinition = definitionMessage,
                SettingValueLongVM = new SettingValueLongVM(new(settingMessage?.SettingValue ?? new() { SettingTypeId = SettingTypeId.LongValue }), ISettingValidator.NoErrorValidator),
            },
            SettingTypeId.StringValue => new PluginSettingStringVM()
            {
                PluginSettingDefinition = definitionMessage,
                SettingValueStringVM = new SettingValueStringVM(new(settingMessage?.SettingValue ?? new() { SettingTypeId = SettingTypeId.StringValue }), ISettingValidator.NoErrorValidator),
            },
            SettingTypeId.BlobValue => new PluginSettingBlobVM()
            {
                PluginSettingDefinition = definitionMessage,
                SettingValueBlobVM = new SettingValueBlobVM(new(settingMessage?.SettingValue ?? new() { SettingTypeId = SettingTypeId.BlobValue }), ISettingValidator.NoErrorValidator),
            },
            _ => throw new NotImplementedException($"An implementation does not yet exist for {definitionMessage.SettingTypeId}"),
        };
    }
}
