/*
 * List item view model that exposes a plugin's PluginNameForStringParser and Description as
 * bindable properties.
 */
using Calcium.Collections;
using Calcium.UIModel;
using Calcium.UIModel.Input;
using Galrobex.Platform.TypeSystem;
using Galrobex.Shell.Commanding;
using Galrobex.Shell.UI;

namespace Galrobex.Platform.UI;

public partial class PluginVM : ListItemVMBase
{
    string? _pluginNameForStringParser;
    string? _description;

    public string? PluginNameForStringParser
    {
        get => _pluginNameForStringParser;
        set
        {
            // String Equals compares content, so assigning an equal string raises no
            // PropertyChanged, even if it is a different instance. Changing null to empty text
            // does raise one.
            if (!Equals(value, _pluginNameForStringParser))
            {
                _pluginNameForStringParser = value;
                RaisePropertyChanged(nameof(PluginNameForStringParser));
            }
        }
    }

    public string? Description
    {
        get => _description;
        set
        {
            if (!Equals(value, _description))
            {
                _description = value;
                RaisePropertyChanged(nameof(Description));
            }
        }
    }
}
