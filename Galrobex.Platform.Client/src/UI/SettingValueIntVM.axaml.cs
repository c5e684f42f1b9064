/*
 * Adapts an int setting to the string-based ISettingValueVM contract, reporting no spec type and
 * allowing null.
 */
#nullable enable

using System;

namespace Galrobex.Platform.UI;

public partial class SettingValueIntVM : ISettingValueVM
{
    Type? _enumType;

    public Array EnumValues => Enum.GetValues(_enumType);

    string? ISettingValueVM.ValueAsString
    {
        get
        {
            return Value.ToString();
        }
        set
        {
            // Text that does not parse, such as "abc", leaves Value unchanged.
            if (string.IsNullOrEmpty(value))
                Value = null;
            else if (int.TryParse(value, out var result))
                Value = result;
        }
    }

    string? ISettingValueVM.SpecType
    {
        get =>
            null;
    }

    bool ISettingValueVM.CanSetNull => true;
}
