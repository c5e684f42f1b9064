/*
 * Editing state for an agent tool: the chosen PluginVM, its setting rows as IPluginSettingVM
 * wrappers, and a save command whose visibility follows the form State.
 */
using System.Collections.ObjectModel;
using Calcium;
using Calcium.UIModel;
using Calcium.UIModel.Input;
using Galrobex.Platform.AssetStorage;
using Galrobex.Shell.Commanding;

namespace Galrobex.Platform.UI;

public partial class AgentToolVM
{
    PluginVM? _pluginVM;
    ObservableCollection<IPluginSettingVM>? _pluginSettings;

    AsyncUICommand? _saveCommand;

    public PluginVM? PluginVM
    {
        get => _pluginVM;
        set
        {
            if (!Object.Equals(_pluginVM, value))
            {
                _pluginVM = value;
                RaisePropertyChanged(nameof(PluginVM));
            }
        }
    }

    public ObservableCollection<IPluginSettingVM>? PluginSettings
    {
        get => _pluginSettings;
        set
        {
            // The collection is compared by reference. Assigning a new collection raises
            // PluginSettings, while adding rows to the current one only raises the collection's
            // own change events.
            if (!Object.Equals(_pluginSettings, value))
            {
                _pluginSettings = value;
                RaisePropertyChanged(nameof(PluginSettings));
            }
        }
    }

    // derived
    public AsyncUICommand SaveCommand
    {
        // The ! only silences the nullable warning, so this returns null until _saveCommand is
        // assigned.
        get => _saveCommand!;
    }

    // derived
    public bool SaveVisible => 
        State == FormState.Editing;
}
