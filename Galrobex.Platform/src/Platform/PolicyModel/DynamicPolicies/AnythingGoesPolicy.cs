/*
 * Accepts every value of every supported type. Each typed IsValid overload, the explicit
 * implementations for value types and byte arrays, and the untyped IsValidObject all delegate to
 * one core method that ignores the item. That method always returns true and sets errors to the
 * same shared empty set, so callers that check the set instead of the return value also see no
 * errors. Both constructors leave the instance without state, so a single instance can serve any
 * number of callers.
 */
using System.Collections.Generic;
using System.Collections.Immutable;
using System.Diagnostics.CodeAnalysis;
using Calcium.UIModel.Validation;
using Galrobex.Platform.Localizability;

namespace Galrobex.Platform.PolicyModel.DynamicPolicies;

/// <summary>
/// A policy which allows all values to pass validation.
/// </summary>
public class AnythingGoesPolicy:
    IPolicy<object>, IPolicy, IPolicy<string>, IPolicy<long>, IPolicy<int>, IPolicy<Guid>, IPolicy<TimeSpan>,
    IPolicy<DateTime>, IPolicy<byte[]>
{
    public AnythingGoesPolicy()
    {
    }

    /// <summary>
    /// The resolver is neither checked nor stored, because no error is ever built and so no
    /// localized text is needed.
    /// </summary>
    public AnythingGoesPolicy(IResourceResolver resolver)
    {

    }

    private static readonly ImmutableHashSet<IDataValidationError> noErrors =
        ImmutableHashSet.ToImmutableHashSet(Array.Empty<IDataValidationError>());

    public bool IsValid(object item, [NotNullWhen(false)] out IReadOnlySet<IDataValidationError>? errors)
    {
        return IsValidCore(out errors);
    }

    public bool IsValid(string item, [NotNullWhen(false)] out IReadOnlySet<IDataValidationError>? errors)
    {
        return IsValidCore(out errors);
    }

    /// <summary>
    /// The item is never passed in, so null, Guid.Empty, empty strings and empty arrays all pass.
    /// Errors is set to the empty set, never to null.
    /// </summary>
    private bool IsValidCore([NotNullWhen(false)] out IReadOnlySet<IDataValidationError>? errors)
    {
        errors = noErrors;
        return true;
    }

    bool IPolicy<long>.IsValid(long item, [NotNullWhen(false)] out IReadOnlySet<IDataValidationError>? errors)
    {
        return IsValidCore(out errors);
    }

    bool IPolicy<int>.IsValid(int item, [NotNullWhen(false)] out IReadOnlySet<IDataValidationError>? errors)
    {
        return IsValidCore(out errors);
    }

    bool IPolicy<Guid>.IsValid(Guid item, [NotNullWhen(false)] out IReadOnlySet<IDataValidationError>? errors)
    {
        return IsValidCore(out errors);
    }

    bool IPolicy<DateTime>.IsValid(DateTime item, [NotNullWhen(false)] out IReadOnlySet<IDataValidationError>? errors)
    {
        return IsValidCore(out errors);
    }

    bool IPolicy<byte[]>.IsValid(byte[] item, [NotNullWhen(false)] out IReadOnlySet<IDataValidationError>? errors)
    {
        return IsValidCore(out errors);
    }

    bool IPolicy<TimeSpan>.IsValid(TimeSpan item, [NotNullWhen(false)] out IReadOnlySet<IDataValidationError>? errors)
    {
        return IsValidCore(out errors);
    }

    bool IPolicy.IsValidObject(object value, [NotNullWhen(false)] out IReadOnlySet<IDataValidationError>? errors)
    {
        return IsValidCore(out errors);
    }

}
