/*
 * Argument checks that return the checked value, so they can wrap an expression inline, and throw
 * as soon as a value is out of bounds. Compound checks are built from the simple ones:
 * HasValueAndIsDefined unwraps a nullable enum before testing it, and ParseNonEmptyGuid rejects
 * null, then parses, then rejects Guid.Empty. Null references throw ArgumentNullException, and
 * every other failure is an ArgumentException built by CreateArgumentException with the argument's
 * name.
 */
using System.Numerics;
using Galrobex.Collections;

namespace Galrobex.Validation;

/// <summary>
/// Checks method arguments for unexpected states.
/// </summary>
/// <remarks>
/// <para>
/// If an argument has an unexpected state, an exception is thrown.
/// All methods return the type of the first argument, so this class can be used inline.
/// </para>
/// </remarks>
public class ArgumentGuardUnspecialized : IArgumentGuard
{
    /// <summary>
    /// Creates an exception with the given messsage, and given argument which failed validation.
    /// </summary>
    protected static ArgumentException CreateArgumentException(string message, string paramName) =>
        new(message, paramName);

    /// <inheritdoc />
    public TEnum IsDefined<TEnum>(TEnum arg, string argName) where TEnum : struct, Enum
    {
        // Enum.IsDefined matches only declared member values, so an unnamed combination of flags
        // throws, and so does any cast integer with no member.
        if (!Enum.IsDefined(arg))
            throw CreateArgumentException($"Value '{arg}' is not a valid {typeof(TEnum).Name} value.", argName);

        return arg;
    }

    /// <inheritdoc />
    public TEnum HasValueAndIsDefined<TEnum>(TEnum? arg, string argName) where TEnum : struct, Enum =>
        IsDefined(HasValue(arg, argName), argName);

    /// <inheritdoc />
    public T HasValue<T>(T? arg, string argName) where T : struct
    {
        if (!arg.HasValue)
            throw CreateArgumentException($"'{argName}' must have a value.", argName);

        return arg.Value;
    }

    /// <inheritdoc />
    public T IsNotNull<T>(T arg, string? argName = null) where T : class =>
        arg ?? throw new ArgumentNullException(argName);

    /// <inheritdoc />
    public string IsNotNullOrWhitespace(string? arg, string argName)
    {
        // Null, empty and all-whitespace input all throw, and a valid string is returned as given,
        // not trimmed.
        if (string.IsNullOrWhiteSpace(arg))
            throw CreateArgumentException($"{argName} must not be null or white space.", argName);

        return arg;
    }

    /// <inheritdoc />
    public Guid IsNotEmpty(Guid arg, string argName)
    {
        if (arg == Guid.Empty)
            throw CreateArgumentException($"{argName} must not be empty.", argName);

        return arg;
    }

    /// <inheritdoc />
    public Guid IsNotNullOrEmpty(Guid? arg, string argName)
    {
        // The type pattern fails on null, so this one test rejects both null and Guid.Empty and
        // binds the unwrapped value.
        if (arg is not Guid value || value == Guid.Empty)
            throw CreateArgumentException($"{argName} must not be null or empty.", argName);

        return value;
    }

    /// <inheritdoc />
    public TCollection IsNotNullOrEmpty<TCollection>(TCollection arg, string? argName = null)
        where TCollection : class, System.Collections.IEnumerable
    {
        IsNotNull(arg, argName);

        if (arg.IsNullOrEmpty())
            throw CreateArgumentException($"{argName} must not be empty.", argName ?? "unknown");

        // IsNotNull has already thrown on null, so this fallback throw is not reached.
        return arg ?? throw new InvalidOperationException(
            "arg was found to be null after checking for null or empty.");
    }

    /// <inheritdoc />
    public T IsGreaterThan<T>(T expected, T arg, string? argName = null) where T : INumber<T>
    {
        if (arg <= expected)
            throw CreateArgumentException($"{argName} must be greater than {expected}.", argName ?? "unknown");

        return arg;
    }

    /// <inheritdoc />
    public T IsGreaterThanZero<T>(T arg, string? argName = null) where T : INumber<T> =>
        IsGreaterThan(T.Zero, arg, argName);

    /// <inheritdoc />
    public Guid ParseNonEmptyGuid(string arg, string argName)
    {
        IsNotNull(arg, argName);

        // A string that parses to Guid.Empty passes TryParse and is then rejected by IsNotEmpty.
        if (!Guid.TryParse(arg, out var value))
            throw CreateArgumentException(
                $"{argName} is not a valid Guid.",
                argName);

        return IsNotEmpty(value, argName);
    }
}
