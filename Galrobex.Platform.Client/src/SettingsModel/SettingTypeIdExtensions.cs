/*
 * Exposes the SettingTypeIdUtility type check and byte conversion as extension methods on
 * SettingTypeId, so a call reads from the tag, as in
 * SettingTypeId.LongValue.CanHaveSettingWithType(typeof(long)). Each method only swaps the
 * argument order and forwards, so its results and exceptions are exactly those of the utility.
 */
#nullable enable
using System;

namespace Galrobex.Platform.SettingsModel
{
    /// <summary>
    /// Extensions methods for working with the <see cref="SettingTypeId"/>.
    /// </summary>
    internal static class SettingTypeIdExtensions
    {
        /// <summary>
        /// Determines if the setting type id can have the specified type.
        /// </summary>
        /// <param name="settingTypeId">
        /// The setting type id.
        /// </param>
        /// <param name="settingType">
        /// The setting type.
        /// </param>
        /// <returns>
        /// True if the <paramref name="settingTypeId"/> can contain values of
        /// type <paramref name="settingType"/>. False otherwise.
        /// </returns>
        /// <exception cref="NotSupportedException">
        /// Unsupported value in the <paramref name="settingTypeId"/> parameter.
        /// </exception>
        public static bool CanHaveSettingWithType(this SettingTypeId settingTypeId, Type settingType)
        {
            // The utility takes the type first and the tag second, the reverse of this signature.
            return SettingTypeIdUtility.CanHaveSettingWithType(settingType, settingTypeId);
        }

        /// <summary>
        /// Converts a setting value to a byte array
        /// </summary>
        /// <param name="settingTypeId">
        /// The setting type id that determines the CLR type used for the conversion.
        /// </param>
        /// <param name="settingValue">
        /// The setting value to convert.
        /// </param>
        /// <returns>
        /// The bytes representing <paramref name="settingValue"/>.
        /// </returns>
        public static byte[] ConvertSettingValueToBytes(this SettingTypeId settingTypeId, object settingValue)
        {
            // A null value throws ArgumentNullException in the utility. A boxed value of the wrong
            // type throws InvalidCastException there, and an unknown tag throws
            // ArgumentOutOfRangeException.
            return SettingTypeIdUtility.ConvertSettingValueToBytes(settingValue, settingTypeId);
        }
    }
}
