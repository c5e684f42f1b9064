/*
 * Declares argument checks grouped by kind: enum membership, presence of nullable and reference
 * values, blank strings and empty Guids or collections, numeric lower bounds, and Guid parsing.
 * Each returns a value of the checked argument's type, so calls can sit inline in assignments.
 */
using System.Numerics;

namespace Galrobex;

public interface IArgumentGuard
{
    TEnum IsDefined<TEnum>(TEnum arg, string argName)
        where TEnum : struct, Enum;

    TEnum HasValueAndIsDefined<TEnum>(TEnum? arg, string argName)
        where TEnum : struct, Enum;

    T HasValue<T>(T? arg, string argName)
        where T : struct;

    T IsNotNull<T>(T arg, string? argName = null)
        where T : class;

    string IsNotNullOrWhitespace(string arg, string argName);

    Guid IsNotEmpty(Guid arg, string argName);

    Guid IsNotNullOrEmpty(Guid? arg, string argName);

    TCollection IsNotNullOrEmpty<TCollection>(TCollection arg, string? argName = null)
        where TCollection : class, System.Collections.IEnumerable;

    /// <summary>
    /// Here expected comes before arg, the reverse of the argument-first order used elsewhere.
    /// </summary>
    T IsGreaterThan<T>(T expected, T arg, string? argName = null)
        where T : INumber<T>;

    T IsGreaterThanZero<T>(T arg, string? argName = null)
        where T : INumber<T>;

    Guid ParseNonEmptyGuid(string? arg, string argName);
}
