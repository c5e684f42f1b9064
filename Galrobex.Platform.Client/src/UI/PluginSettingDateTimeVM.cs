/*
 * Binds one date-and-time plugin setting: SettingValueDateTimeVM holds the value, and the
 * base-typed SettingValueVM returns that same object for shared code such as saving.
 */
using Calcium;
using Calcium.UIModel.Input;
using Galrobex.Platform.PluginManagement.CollectionMessages;
using Galrobex.Platform.SettingsModel;
using Galrobex.Platform.SettingsModel.RpcMessages;
using Galrobex.Platform.UI.PluginModel;
using System.Diagnostics.CodeAnalysis;

namespace Galrobex.Platform.UI;

public class PluginSettingDateTimeVM : PluginSettingVMBase
{
    private SettingValueDateTimeVM settingValueVM;
    [MemberNotNull(nameof(settingValueVM))]
    public required SettingValueDateTimeVM SettingValueDateTimeVM
    {
        get => settingValueVM;
        set
        {
            if (value is null)
            {
                throw new ArgumentNullException();
            }

            Set(ref settingValueVM, value);
            // Replacing the typed value VM also announces SettingValueVM, because both properties
            // read the same field.
            OnPropertyChanged(nameof(SettingValueVM));
        }
    }

    public override ISettingValueVM SettingValueVM => settingValueVM;
}
