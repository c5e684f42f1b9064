/*
 * Lists the member names of the enum named by the setting's SpecType, so a string setting can be
 * shown as a choice. SetEnumValues must run before EnumValues is read. It installs a Lazy, so the
 * lookup happens once, on the first read.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Calcium;

namespace Galrobex.Platform.UI;

public partial class SettingValueStringVM
{
    private Lazy<IReadOnlyList<string>> _enumValues;

    public IReadOnlyList<string> EnumValues => _enumValues.Value;

    public bool HasEnumValues => EnumValues.Count > 0;

    private void SetEnumValues()
    {
        _enumValues = new Lazy<IReadOnlyList<string>>(() =>
        {
            string? enumTypeName = CastSetting.SpecType;

            if (string.IsNullOrWhiteSpace(enumTypeName))
                return [];

            // Short names fail here. Only full or assembly-qualified names resolve.
            Type? enumType = Type.GetType(enumTypeName) ??
                             AppDomain.CurrentDomain.GetAssemblies()
                                 .Select(a => a.GetType(enumTypeName))
                                 .FirstOrDefault(t => t is not null);

            if (enumType is null)
                return [];

            // The Lazy caches this exception and rethrows it on every later read.
            if (!enumType.IsEnum)
                throw new InvalidOperationException(
                    $"Setting spec type '{enumTypeName}' exists but is not an enum type.");

            return
            [
                ..Enum.GetNames(enumType)
            ];
        });
    }
}
