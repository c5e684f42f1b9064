/*
 * Completes SettingValueStringVM's ISettingValueVM members, exposing the same CastSetting.SpecType
 * that drives its enum list, and adds a message accessor.
 */
using Galrobex.Platform.PluginManagement.CollectionMessages;

namespace Galrobex.Platform.UI;

public partial class SettingValueStringVM : ISettingValueVM
{
    string? ISettingValueVM.SpecType
    {
        get =>
            CastSetting.SpecType;
    }

    bool ISettingValueVM.CanSetNull =>
        true;
}

public static class PluginSettingDefinitionMessageAccessExtensions
{
    /// <summary>
    /// Always returns null, whatever the message holds.
    /// </summary>
    public static string? GetDataTypeSpec(this PluginSettingDefinitionMessage message)
    {
        // For now.
        return null;
    }
}
