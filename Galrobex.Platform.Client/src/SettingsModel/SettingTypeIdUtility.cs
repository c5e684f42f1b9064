/*
 * Pairs each setting type tag with one CLR type, to answer whether a given type fits a tag and to
 * turn a boxed value into bytes. The byte layout for each tag is the inverse of
 * SettingTypeIdConversions.ConvertBytesToSettingValue. Numbers and booleans use BitConverter,
 * DateTime goes through ToBinary, Guid uses ToByteArray, strings are UTF-8, and blobs pass through
 * as the raw array. Both methods throw on a tag outside the eight known ones, and the extension
 * methods on SettingTypeId forward here.
 */
#nullable enable

using System;
using System.Text;

namespace Galrobex.Platform.SettingsModel
{
    internal static class SettingTypeIdUtility
    {
        /// <summary>
        /// Determines whether a value of type <paramref name="settingType"/> can be assigned to the CLR type
        /// represented by <paramref name="settingTypeId"/>.
        /// </summary>
        /// <param name="settingType">
        /// The type of the setting value.
        /// </param>
        /// <param name="settingTypeId">
        /// The setting type id that determines the CLR type.
        /// </param>
        /// <returns>
        /// <see langword="true"/> if <paramref name="settingType"/> is assignable to the CLR type
        /// of <paramref name="settingTypeId"/>; otherwise <see langword="false"/>.
        /// </returns>
        /// <exception cref="NotSupportedException">
        /// Unsupported value in the <paramref name="settingTypeId"/> parameter.
        /// </exception>
        public static bool CanHaveSettingWithType(Type settingType, SettingTypeId settingTypeId)
        {
            Type type;
            switch (settingTypeId)
            {
                case SettingTypeId.IntValue: type = typeof(int); break;
                case SettingTypeId.FloatValue: type = typeof(double); break;
                case SettingTypeId.BoolValue: type = typeof(bool); break;
                case SettingTypeId.GuidValue: type = typeof(Guid); break;
                case SettingTypeId.DateTimeValue: type = typeof(DateTime); break;
                case SettingTypeId.LongValue: type = typeof(Int64); break;
                case SettingTypeId.StringValue: type = typeof(string); break;
                case SettingTypeId.BlobValue: type = typeof(byte[]); break;
                default: throw new NotSupportedException($"Unsupported {nameof(SettingTypeId)}: {settingTypeId}");
            }

            // IsAssignableFrom accepts the exact type or a type derived from it, and for value
            // types that means an exact match. So int does not fit LongValue, and int? does not
            // fit IntValue.
            return type.IsAssignableFrom(settingType);
        }

        /// <summary>
        /// Converts an <see cref="object"/> of the specified <paramref name="settingTypeId"/> to a
        /// <see cref="byte"/> array.
        /// </summary>
        /// <param name="settingValue">
        /// The setting value to convert.
        /// </param>
        /// <param name="settingTypeId">
        /// The setting type id that determines the CLR type used for the conversion.
        /// </param>
        /// <returns>
        /// A <see cref="byte"/> array representing the setting value contained in <paramref name="settingValue"/>.
        /// </returns>
        /// <exception cref="ArgumentException">
        /// Unknown value in <paramref name="settingTypeId"/>.
        /// </exception>
        public static byte[] ConvertSettingValueToBytes(object settingValue, SettingTypeId settingTypeId)
        {
            // A null value is rejected before the tag is looked at, so even BlobValue needs a
            // non-null array.
            if (settingValue is null)
            {
                throw new ArgumentNullException(nameof(settingValue));
            }

            switch (settingTypeId)
            {
                // Each cast unboxes, so the boxed value must have exactly the tag's type: a boxed
                // int passed with LongValue throws InvalidCastException instead of widening.
                // Numeric bytes come out in the machine's byte order.
                case SettingTypeId.IntValue: return BitConverter.GetBytes((int)settingValue);
                case SettingTypeId.FloatValue: return BitConverter.GetBytes((double)settingValue);
                case SettingTypeId.BoolValue: return BitConverter.GetBytes((bool)settingValue);
                case SettingTypeId.GuidValue: return ((Guid)settingValue).ToByteArray();
                // ToBinary packs Kind and ticks into 8 bytes, which matches the exact 8-byte check
                // on the reading side.
                case SettingTypeId.DateTimeValue: return BitConverter.GetBytes(((DateTime)settingValue).ToBinary());
                case SettingTypeId.LongValue: return BitConverter.GetBytes((Int64)settingValue);
                // Produces a variable length, and an empty string gives zero bytes.
                case SettingTypeId.StringValue: return Encoding.UTF8.GetBytes((string)settingValue);
                // Returns the caller's array itself, not a copy.
                case SettingTypeId.BlobValue: return (byte[])settingValue;
                // ArgumentOutOfRangeException is a subtype of the documented ArgumentException.
                default: throw new ArgumentOutOfRangeException(nameof(settingTypeId), $"Unknown value {settingTypeId}.");
            }
        }
    }
}
