/*
 * Adapts a nullable bool setting to the string-based ISettingValueVM contract.
 */
#nullable enable


namespace Galrobex.Platform.UI;

public partial class SettingValueBoolVM : ISettingValueVM
{
    string? ISettingValueVM.ValueAsString
    {
        get =>
            Value?.ToString();
        set
        {
            // TryParse ignores case, so "TRUE" sets true. Anything that does not parse, even empty
            // text, clears Value to null.
            if (bool.TryParse(value, out bool result))
                Value = result;
            else
                Value = null;
        }
    }

    string? ISettingValueVM.SpecType
    {
        get =>
            null;
    }

    bool ISettingValueVM.CanSetNull => true;
}
