/*
 * Shared operations on a discriminated setting value, where SettingTypeId picks which one of eight
 * nullable value properties holds the value. Extension methods unbox that property, copy it into a
 * wire message or into another instance, and compare two values. A comparer pairs that comparison
 * with a matching hash so values can key sets and dictionaries. Byte conversions rebuild a value
 * or a message from raw bytes with a fixed length per type, and validators check a boxed value and
 * return an error set. Every switch throws on a tag outside the eight known ones.
 */
#nullable enable
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Text;
using System.Text.Json;
using Calcium;
using Calcium.Logging;
using Galrobex.Platform.Services;
using ProtoBuf.Grpc;
using static System.Net.Mime.MediaTypeNames;

namespace Galrobex.Platform.SettingsModel
{
    /// <summary>
    /// Plain property bag that pairs a space id with the last folders used for downloads and
    /// uploads; either path may be null.
    /// </summary>
    internal class SpaceSettings
    {
        public Guid SpacePublicId { get; set; }

        public string? FileDownloadDirectoryLastUsedPath { get; set; }

        public string? FileUploadDirectoryLastUsedPath { get; set; }
    }

    /// <summary>
    /// Extensions methods for working with the <see cref="IDiscriminatingSettingValue"/> interface.
    /// </summary>
    public static class DiscriminatingSettingValueExtensions
    {
        // Tolerance for floating equality. Keep tiny but not absolute-zero.
        const double floatEpsilon = 1e-12;

        /// <summary>
        /// Gets the object value contained by the setting.
        /// </summary>
        /// <returns>
        /// The value contained within the setting, as an <see cref="object"/>.
        /// </returns>
        /// <exception cref="InvalidOperationException">
        /// Unknown value in the <see cref="IDiscriminatingSettingValue.SettingTypeId"/> property.
        /// </exception>
        public static object GetObjectValue(this IDiscriminatingSettingValue setting)
        {
            // Boxes the property named by the tag, so IntValue 5 comes back as a boxed int and can
            // be cast straight to int. If that property was never set, the result is null, because
            // a null nullable value boxes to null; the null-forgiving operator only silences the
            // compiler.
            switch (setting.SettingTypeId)
            {
                case SettingTypeId.IntValue: return setting.IntValue!;
                case SettingTypeId.FloatValue: return setting.FloatValue!;
                case SettingTypeId.BoolValue: return setting.BoolValue!;
                case SettingTypeId.GuidValue: return setting.GuidValue!;
                case SettingTypeId.DateTimeValue: return setting.DateTimeValue!;
                case SettingTypeId.LongValue: return setting.LongValue!;
                case SettingTypeId.StringValue: return setting.StringValue!;
                case SettingTypeId.BlobValue: return setting.BlobValue!;
            }
            // Reached only when the tag is outside the eight cases, as when an undefined number is
            // cast to the enum.
            throw new InvalidOperationException($"Unknown SettingTypeId {setting.SettingTypeId}");
        }

        /// <summary>
        /// Converts the setting to a <see cref="RpcMessages.SettingValueMessage"/>.
        /// </summary>
        /// <returns>
        /// A <see cref="RpcMessages.SettingValueMessage"/> holding the state of this setting.
        /// </returns>
        /// <exception cref="InvalidOperationException">
        /// Unknown value in the <see cref="IDiscriminatingSettingValue.SettingTypeId"/> property.
        /// </exception>
        public static RpcMessages.SettingValueMessage ToSettingValueMessage(this IDiscriminatingSettingValue setting)
        {
            // The tag is set in the initializer because the property is required. The switch then
            // copies only the matching field, so the message carries one value and its other
            // nullable fields stay null.
            RpcMessages.SettingValueMessage message = new RpcMessages.SettingValueMessage { SettingTypeId = setting.SettingTypeId };

            switch (setting.SettingTypeId)
            {
                case SettingTypeId.IntValue: message.IntValue = setting.IntValue; break;
                case SettingTypeId.FloatValue: message.FloatValue = setting.FloatValue; break;
                case SettingTypeId.BoolValue: message.BoolValue = setting.BoolValue; break;
                case SettingTypeId.GuidValue: message.GuidValue = setting.GuidValue; break;
                case SettingTypeId.DateTimeValue: message.DateTimeValue = setting.DateTimeValue; break;
                case SettingTypeId.LongValue: message.LongValue = setting.LongValue; break;
                // The string and the blob array are assigned by reference, so afterwards the
                // message and the source share the same array, and a change to its bytes shows in
                // both.
                case SettingTypeId.StringValue: message.StringValue = setting.StringValue; break;
                case SettingTypeId.BlobValue: message.BlobValue = setting.BlobValue; break;
                // The half-built message is discarded when the tag is unknown.
                default: throw new InvalidOperationException($"Unknown SettingTypeId {setting.SettingTypeId}");
            }

            return message;
        }

        /// <summary>
        /// Copies the state from one instance of <see cref="IDiscriminatingSettingValue"/> to another.
        /// </summary>
        /// <param name="from">
        /// The instance to copy from.
        /// </param>
        /// <param name="to">
        /// The instance to copy to.
        /// </param>
        /// <exception cref="InvalidOperationException">
        /// Unknown value in the from.SettingTypeId property.
        /// </exception>
        /// <remarks>
        /// This method will set all value properties in <paramref name="to"/> to null before setting its value.
        /// </remarks>
        public static void CopyTo(this IDiscriminatingSettingValue from, IDiscriminatingSettingValue to)
        {
            // First, let's null out everything
            to.IntValue = null!;
            to.FloatValue = null!;
            to.BoolValue = null!;
            to.GuidValue = null!;
            to.DateTimeValue = null!;
            to.LongValue = null!;
            to.StringValue = null!;
            to.BlobValue = null!;

            // Copy the value
            switch (from.SettingTypeId)
            {
                // Only the property named by from's tag is copied. Strings and blob arrays are
                // shared by reference, not duplicated.
                case SettingTypeId.IntValue: to.IntValue = from.IntValue!; break;
                case SettingTypeId.FloatValue: to.FloatValue = from.FloatValue!; break;
                case SettingTypeId.BoolValue: to.BoolValue = from.BoolValue!; break;
                case SettingTypeId.GuidValue: to.GuidValue = from.GuidValue!; break;
                case SettingTypeId.DateTimeValue: to.DateTimeValue = from.DateTimeValue!; break;
                case SettingTypeId.LongValue: to.LongValue = from.LongValue!; break;
                case SettingTypeId.StringValue: to.StringValue = from.StringValue!; break;
                case SettingTypeId.BlobValue: to.BlobValue = from.BlobValue!; break;
                default: throw new InvalidOperationException($"Unknown SettingTypeId {from.SettingTypeId}");
            }

            // The tag is written last, so if the switch throws on an unknown tag, to keeps its old
            // tag while all its values have already been cleared.
            to.SettingTypeId = from.SettingTypeId;
        }

        /// <summary>
        /// Determines if the left hand setting value is equal to the right hand setting value.
        /// </summary>
        /// <param name="left">The left hand side setting value.</param>
        /// <param name="right">The right hand side setting value.</param>
        /// <returns>
        /// True if the settings are equal, false otherwise.
        /// </returns>
        /// <exception cref="InvalidOperationException">
        /// Unknown value in the <see cref="IDiscriminatingSettingValue.SettingTypeId"/> property.
        /// </exception>
        public static bool IsEqualTo(this IDiscriminatingSettingValue left, IDiscriminatingSettingValue right)
        {
            // Short circuit null checks
            if (left is null || right is null) return false;

            // Types must match
            if (left.SettingTypeId != right.SettingTypeId) return false;

            // Each case uses its type's own equality. Two null arguments have already returned
            // false above; the comparer checks reference equality first to treat that case as
            // equal.
            switch (left.SettingTypeId)
            {
                case SettingTypeId.IntValue:
                    // Lifted == on nullables treats two nulls as equal and a null against a value
                    // as unequal, so int, bool and long need no extra null handling.
                    return left.IntValue == right.IntValue;

                case SettingTypeId.FloatValue:
                    // Applies the same null rules as the lifted comparisons before subtracting.
                    if (!left.FloatValue.HasValue && !right.FloatValue.HasValue) return true;
                    // The tolerance is absolute, not relative. 1.0 and 1.0 + 1e-13 compare equal,
                    // while 1e6 and 1e6 + 1e-9 differ by more than 1e-12 and do not. NaN never
                    // equals anything, itself included, because the difference is NaN and the <=
                    // test fails.
                    if (!left.FloatValue.HasValue || !right.FloatValue.HasValue) return false;
                    // Epsilon compare for doubles
                    return System.Math.Abs(left.FloatValue.Value - right.FloatValue.Value) <= floatEpsilon;

                case SettingTypeId.BoolValue:
                    return left.BoolValue == right.BoolValue;

                case SettingTypeId.GuidValue:
                    {
                        var l = left.GuidValue;
                        var r = right.GuidValue;
                        if (l.HasValue != r.HasValue) return false;
                        if (!l.HasValue) return true; // both null
                        return l.Value == r.Value;
                    }

                case SettingTypeId.DateTimeValue:
                    {
                        // DateTime equality compares ticks only, so a Utc value and a Local value
                        // with the same ticks are equal even though their Kind differs.
                        var l = left.DateTimeValue;
                        var r = right.DateTimeValue;
                        if (l.HasValue != r.HasValue) return false;
                        if (!l.HasValue) return true; // both null
                        return l.Value == r.Value; // exact DateTime compare
                    }

                case SettingTypeId.LongValue:
                    return left.LongValue == right.LongValue;

                case SettingTypeId.StringValue:
                    // Ordinal means 'a' and 'A' differ and culture plays no part. string.Equals
                    // returns true for two nulls and false for exactly one null.
                    return string.Equals(left.StringValue!, right.StringValue!, StringComparison.Ordinal);

                case SettingTypeId.BlobValue:
                    // Handle null/empty edge cases
                    if (left.BlobValue is null && right.BlobValue is null) return true;
                    // An empty array is not equal to null. Two distinct arrays that both hold 1,
                    // 2, 3 are equal because contents are compared, not references.
                    if (left.BlobValue is null || right.BlobValue is null) return false;
                    // Compare by content
                    return ((ReadOnlySpan<byte>)left.BlobValue!).SequenceEqual(right.BlobValue!);

                default:
                    // The tags already matched above, so only an unknown tag reaches here.
                    throw new InvalidOperationException($"Unknown SettingTypeId {left.SettingTypeId}");
            }
        }
    }

    /// <summary>
    /// Lets hash sets and dictionaries key on setting values by content, with IsEqualTo for
    /// equality and a hash built from the same tag and value.
    /// </summary>
    internal sealed class DiscriminatingSettingValueEqualityComparer : IEqualityComparer<IDiscriminatingSettingValue>
    {
        /// <summary>
        /// The comparer holds no state, so one shared instance serves every caller.
        /// </summary>
        public static DiscriminatingSettingValueEqualityComparer Instance { get; } = new();

        public bool Equals(IDiscriminatingSettingValue? x, IDiscriminatingSettingValue? y)
        {
            // Checking references first makes two nulls equal, which IsEqualTo alone would report
            // as unequal.
            if (ReferenceEquals(x, y)) return true;
            if (x is null || y is null) return false;
            return x.IsEqualTo(y);
        }

        public int GetHashCode(IDiscriminatingSettingValue? obj)
        {
            // Null hashes to 0, in line with Equals treating two nulls as equal.
            if (obj is null) return 0;
            
            var h = new HashCode();
            // Because the tag is part of the hash, an int 1 and a long 1 usually land in different
            // buckets, which matches Equals never equating values with different tags.
            h.Add(obj.SettingTypeId); // include type tag

            switch (obj.SettingTypeId)
            {
                case SettingTypeId.IntValue:
                    h.Add(obj.IntValue);
                    break;
                case SettingTypeId.FloatValue:
                    // Equals uses a tolerance, so values that compare equal can differ in bits;
                    // only presence is hashed so that equal values always hash alike.
                    h.Add(obj.FloatValue.HasValue);
                    break;
                case SettingTypeId.BoolValue:
                    h.Add(obj.BoolValue);
                    break;
                case SettingTypeId.GuidValue:
                    h.Add(obj.GuidValue);
                    break;
                case SettingTypeId.DateTimeValue:
                    h.Add(obj.DateTimeValue); // uses exact DateTime ticks
                    break;
                case SettingTypeId.LongValue:
                    h.Add(obj.LongValue);
                    break;
                case SettingTypeId.StringValue:
                    // Uses the ordinal string hash so that strings equal under the ordinal Equals
                    // hash alike. HashCode.Add with a comparer adds 0 for a null string.
                    h.Add(obj.StringValue, StringComparer.Ordinal);
                    break;
                case SettingTypeId.BlobValue:
                    // Hash content (or 0 if null) deterministically
                    if (obj.BlobValue is null)
                    {
                        // A null blob adds 0 while an empty array adds nothing, so the two usually
                        // hash apart, matching Equals, which treats them as unequal.
                        h.Add(0);
                    }
                    else
                    {
                        // Every byte is fed in order, so the cost grows with the blob's length.
                        // HashCode is seeded randomly per process, so these hashes are only stable
                        // within one run and must not be stored or sent.
                        var bytes = obj.BlobValue!;
                        // Add byte-wise; HashCode.Add(byte) is supported. For big arrays this is fine.
                        for (int i = 0; i < bytes.Length; i++)
                            h.Add(bytes[i]);
                    }
                    break;
                default:
                    throw new InvalidOperationException($"Unknown SettingTypeId {obj.SettingTypeId}");
            }

            return h.ToHashCode();
        }
    }

    /// <summary>
    /// Rebuilds typed values from raw bytes. The layouts mirror
    /// SettingTypeIdUtility.ConvertSettingValueToBytes, so the two must change together, or values
    /// written by one will not read back through the other.
    /// </summary>
    public static class SettingTypeIdConversions
    {
        /// <summary>
        /// Converts a <see cref="byte"/> array to an object of the specified
        /// <paramref name="settingTypeId"/>.
        /// </summary>
        /// <param name="bytes">
        /// The bytes to convert.
        /// </param>
        /// <param name="settingTypeId">
        /// The setting type id that determines the CLR type used for the conversion.
        /// </param>
        /// <returns>
        /// An <see cref="object"/> representing the setting value contained in <paramref name="bytes"/>.
        /// </returns>
        /// <exception cref="ArgumentNullException">
        /// <paramref name="bytes"/> is <see langword="null" />.
        /// </exception>
        /// <exception cref="ArgumentException">
        /// Unknown value in the <paramref name="settingTypeId"/> parameter.
        /// </exception>
        public static object ConvertBytesToSettingValue(byte[] bytes, SettingTypeId settingTypeId)
        {
            if (bytes == null)
            {
                throw new ArgumentNullException(nameof(bytes));
            }

            switch (settingTypeId)
            {
                case SettingTypeId.IntValue:
                    // Each fixed-size type demands exactly its size, so a 4-byte buffer read as
                    // LongValue throws instead of reading short.
                    if (bytes.Length != sizeof(int))
                    {
                        throw new ArgumentException($"Expected {sizeof(int)} bytes for {nameof(Int32)}, got {bytes.Length}.", nameof(bytes));
                    }
                    // BitConverter uses the machine's byte order, so on little-endian hosts the
                    // bytes 01 00 00 00 read as 1.
                    return BitConverter.ToInt32(bytes, 0);

                case SettingTypeId.FloatValue:
                    if (bytes.Length != sizeof(double))
                    {
                        throw new ArgumentException($"Expected {sizeof(double)} bytes for {nameof(Double)}, got {bytes.Length}.", nameof(bytes));
                    }
                    return BitConverter.ToDouble(bytes, 0);

                case SettingTypeId.BoolValue:
                    // sizeof(bool) is 1. BitConverter.ToBoolean treats any nonzero byte as true,
                    // so 0x02 reads as true.
                    if (bytes.Length != sizeof(bool))
                    {
                        throw new ArgumentException($"Expected {sizeof(bool)} byte for {nameof(Boolean)}, got {bytes.Length}.", nameof(bytes));
                    }
                    return BitConverter.ToBoolean(bytes, 0);

                case SettingTypeId.GuidValue:
                    if (bytes.Length != 16)
                    {
                        throw new ArgumentException($"Expected 16 bytes for {nameof(Guid)}, got {bytes.Length}.", nameof(bytes));
                    }
                    // The Guid constructor reads the 16 bytes in the same order that
                    // Guid.ToByteArray writes them, so a round trip gives back the same Guid.
                    return new Guid(bytes);

                case SettingTypeId.DateTimeValue:
                    // Storage choice: ToBinary/FromBinary (64-bit)
                    if (bytes.Length != sizeof(long))
                    {
                        throw new ArgumentException($"Expected {sizeof(long)} bytes for {nameof(DateTime)} (ToBinary), got {bytes.Length}.", nameof(bytes));
                    }
                    // FromBinary restores both ticks and Kind from the 64-bit value. A Local value
                    // comes back converted through the current time zone, so the instant is kept
                    // rather than the raw wall-clock ticks.
                    return DateTime.FromBinary(BitConverter.ToInt64(bytes, 0));

                case SettingTypeId.LongValue:
                    if (bytes.Length != sizeof(long))
                    {
                        throw new ArgumentException($"Expected {sizeof(long)} bytes for {nameof(Int64)}, got {bytes.Length}.", nameof(bytes));
                    }
                    return BitConverter.ToInt64(bytes, 0);

                case SettingTypeId.StringValue:
                    // Any bytes decode without throwing: invalid UTF-8 sequences become
                    // replacement characters, and an empty array gives an empty string.
                    return Encoding.UTF8.GetString(bytes);

                case SettingTypeId.BlobValue:
                    // The input array itself is returned, not a copy, so later changes to it show
                    // in the result.
                    return bytes;

                default:
                    // ArgumentOutOfRangeException derives from ArgumentException, so this still
                    // matches the documented exception.
                    throw new ArgumentOutOfRangeException(nameof(settingTypeId), $"Unknown value {settingTypeId}.");
            }
        }

        /// <summary>
        /// Converts a <see cref="byte"/> array to a <see cref="RpcMessages.SettingValueMessage"/> of the specified
        /// <paramref name="settingTypeId"/>.
        /// </summary>
        /// <param name="bytes">
        /// The bytes to convert.
        /// </param>
        /// <param name="settingTypeId">
        /// The setting type id that determines the CLR type used for the conversion.
        /// </param>
        /// <returns>
        /// A <see cref="RpcMessages.SettingValueMessage"/> representing the setting value contained in <paramref name="bytes"/>.
        /// </returns>
        /// <exception cref="ArgumentNullException">
        /// <paramref name="bytes"/> is <see langword="null" />.
        /// </exception>
        /// <exception cref="ArgumentException">
        /// Unknown value in the <paramref name="settingTypeId"/> parameter.
        /// </exception>
        public static RpcMessages.SettingValueMessage ConvertBytesToSettingValueMessage(byte[] bytes, SettingTypeId settingTypeId)
        {
            if (bytes == null)
            {
                throw new ArgumentNullException(nameof(bytes));
            }

            // The tag is fixed before the switch, so the message's tag always equals
            // settingTypeId. Each case unboxes the result of ConvertBytesToSettingValue into the
            // matching field, so length checks and their exceptions come from that method.
            RpcMessages.SettingValueMessage value = new RpcMessages.SettingValueMessage { SettingTypeId = settingTypeId };
            switch (settingTypeId)
            {
                case SettingTypeId.IntValue:
                    value.IntValue = (int)ConvertBytesToSettingValue(bytes, settingTypeId);
                    break;

                case SettingTypeId.FloatValue:
                    value.FloatValue = (double)ConvertBytesToSettingValue(bytes, settingTypeId);
                    break;

                case SettingTypeId.BoolValue:
                    value.BoolValue = (bool)ConvertBytesToSettingValue(bytes, settingTypeId);
                    break;

                case SettingTypeId.GuidValue:
                    value.GuidValue = (Guid)ConvertBytesToSettingValue(bytes, settingTypeId);
                    break;

                case SettingTypeId.DateTimeValue:
                    value.DateTimeValue = (DateTime)ConvertBytesToSettingValue(bytes, settingTypeId);
                    break;

                case SettingTypeId.LongValue:
                    value.LongValue = (long)ConvertBytesToSettingValue(bytes, settingTypeId);
                    break;

                case SettingTypeId.StringValue:
                    value.StringValue = (string)ConvertBytesToSettingValue(bytes, settingTypeId);
                    break;

                case SettingTypeId.BlobValue:
                    value.BlobValue = (byte[])ConvertBytesToSettingValue(bytes, settingTypeId);
                    break;

                default:
                    // An unknown tag throws here directly, before any conversion runs.
                    throw new ArgumentOutOfRangeException(nameof(settingTypeId), $"Unknown value {settingTypeId}.");
            }

            return value;
        }
    }

    public interface ISettingValidator
    {
        /// <summary>
        /// Checks a boxed setting value and resolves error text through the resolver. When the
        /// result is false, errors is guaranteed non-null.
        /// </summary>
        bool IsValid(object settingValue, Localizability.IResourceResolver resolver, [NotNullWhen(false)] out IReadOnlySet<Calcium.UIModel.Validation.IDataValidationError>? errors);
        /// <summary>
        /// A static interface property that exposes one shared validator which accepts every value.
        /// </summary>
        public static NoErrorValidator NoErrorValidator { get; } = new NoErrorValidator();
    }

    public class NoErrorValidator : ISettingValidator
    {
        /// <summary>
        /// An empty immutable set shared by all calls, so passing validation allocates nothing.
        /// </summary>
        private static readonly System.Collections.Immutable.ImmutableHashSet<Calcium.UIModel.Validation.IDataValidationError> noErrors = [];

        public bool IsValid(object settingValue, Localizability.IResourceResolver resolver, [NotNullWhen(false)] out IReadOnlySet<Calcium.UIModel.Validation.IDataValidationError>? errors)
        {
            // errors gets an empty set rather than null, so callers can enumerate it without a
            // null check even when the value is valid.
            errors = noErrors;
            return true;
        }
    }
}
