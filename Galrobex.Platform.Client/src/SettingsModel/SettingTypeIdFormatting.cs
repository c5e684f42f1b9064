/*
 * Maps each setting type tag to the C# name of its value type, for example LongValue to long, and
 * throws NotSupportedException for any other tag.
 */
#nullable enable
using System;
using System.Transactions;

namespace Galrobex.Platform.SettingsModel
{
    public static class SettingTypeIdFormatting
    {
        /// <summary>
        /// These names match the CLR types that CanHaveSettingWithType pairs with each tag.
        /// </summary>
        public static string GetSettingTypeName(SettingTypeId id) => id switch
        {
            SettingTypeId.IntValue => "int",
            SettingTypeId.FloatValue => "double",
            SettingTypeId.BoolValue => "bool",
            SettingTypeId.GuidValue => "Guid",
            SettingTypeId.DateTimeValue => "DateTime",
            SettingTypeId.LongValue => "long",
            SettingTypeId.StringValue => "string",
            SettingTypeId.BlobValue => "byte[]",
            _ => throw new NotSupportedException($"Unsupported {nameof(SettingTypeId)}: {id}"),
        };
    }
}
