/*
 * Three range policies, for nullable int, long and float, that share one algorithm. A null item
 * passes only when NullAllowed is true; any other item is compared against optional inclusive
 * lower and upper bounds. Each failure builds a single-error set whose message depends on which
 * bounds are set, so the same text describes the whole allowed range whichever side was broken.
 * Bounds and NullAllowed are plain settable properties read on every call, so changing them
 * between calls changes the next result at once.
 */
using System.Collections.Immutable;
using System.Diagnostics.CodeAnalysis;
using Calcium;
using Calcium.UIModel.Validation;
using Galrobex.Platform.Localizability;

namespace Galrobex.Platform.PolicyModel.DynamicPolicies;

/// <summary>
/// Ranges an integer.
/// </summary>
/// <remarks>
/// Ajusting: If null is allowed, it will be adjusted to null if a value is not specified.
/// </remarks>
public class RangeIntPolicy:
    IPolicy<int?>
{
    private readonly IResourceResolver resolver;

    /// <summary>
    /// Every failure path builds its message through the resolver, so a null resolver is rejected
    /// here.
    /// </summary>
    public RangeIntPolicy(IResourceResolver resolver)
    {
        this.resolver = resolver.AssertArg().IsNotNull();
    }

    /// <summary>
    /// If true, a null value will pass validation, it's up to the calling code to validate the result if null is allowed,
    /// or not.
    /// </summary>
     /// <remarks>
    /// Adjusting: Will set it to <see langword="false"/> if <see cref="ProvisionRequirement.Required"/>
    /// </remarks>
    public bool NullAllowed { get; set; } = true;

    /// <summary>
    /// Returned on every success, so all successful calls on this instance share one empty set
    /// instead of allocating a new one.
    /// </summary>
    private readonly ImmutableHashSet<IDataValidationError> noErrors =
        ImmutableHashSet.ToImmutableHashSet(Array.Empty<IDataValidationError>());

    /// <summary>
    /// The start value, or <see langword="null"/> to leave unbounded on the low side.
    /// </summary>
    public int? StartInclusive { get; set; }

    /// <summary>
    /// The end value, or <see langword="null"/> to leave unbounded on the high side.
    /// </summary>
    public int? EndInclusive { get; set; }

    /// <summary>
    /// Picks the message from which bounds exist, not from which check failed. With StartInclusive
    /// 1 and EndInclusive 10, the between format gets 1 and 10. With only StartInclusive 5, the
    /// greater-than-or-equal format gets 5. Otherwise the less-than-or-equal format gets
    /// EndInclusive.
    /// </summary>
    private string GetDefaultMessage()
    {
        if (StartInclusive is not null && EndInclusive is not null)
        {
            return string.Format(resolver.GetString(typeof(SharedResources), nameof(SharedResources.Policy_ValueMustBeBetween_Format2)), StartInclusive, EndInclusive);
        }
        else if (StartInclusive is not null)
        {
            return string.Format(resolver.GetString(typeof(SharedResources), nameof(SharedResources.Policy_ValueMustBeGreaterThanOrEqualTo_Format1)), StartInclusive);
        }
        else
        {
            return string.Format(resolver.GetString(typeof(SharedResources), nameof(SharedResources.Policy_ValueMustBeLessThanOrEqualTo_Format1)), EndInclusive);
        }

    }

    /// <summary>
    /// Checks run in the order null, lower bound, upper bound, and the first failure returns.
    /// Example with bounds 1 and 10: 0 fails as TooSmall, 11 fails as TooBig, and both 1 and 10
    /// pass because the bounds are inclusive.
    /// </summary>
    public bool IsValid(int? item, [NotNullWhen(false)] out IReadOnlySet<IDataValidationError>? errors)
    {
        if (item == null)
        {
            if (NullAllowed)
            {
                errors = noErrors;
                return true;
            }

            // A disallowed null reports Missing but reuses the range message, so the caller is
            // told which values are accepted.
            errors = PolicyTool.CreateImmutableHashSet(PredefinedErrorIds.Missing, GetDefaultMessage());
            return false;
        }

        if (StartInclusive.HasValue)
        {
            // The comparison is lifted over nullable operands. Item is known to be non-null here
            // and StartInclusive has just been checked, so this acts as an ordinary integer
            // comparison.
            if (item < StartInclusive)
            {
                errors = PolicyTool.CreateImmutableHashSet(PredefinedErrorIds.TooSmall, GetDefaultMessage());
                return false;
            }
        }

        if (EndInclusive.HasValue)
        {
            if (item > EndInclusive)
            {
                errors = PolicyTool.CreateImmutableHashSet(PredefinedErrorIds.TooBig, GetDefaultMessage());
                return false;
            }
        }

        errors = noErrors;
        return true;
    }

    /// <summary>
    /// Untyped callers go through the shared IsValidObjectViaCoercion extension with this policy.
    /// </summary>
    bool IPolicy.IsValidObject(object value, [NotNullWhen(false)] out IReadOnlySet<IDataValidationError>? errors)
    {
        return this.IsValidObjectViaCoercion(value, out errors);
    }

}

/// <summary>
/// Ranges an long.
/// </summary>
/// <remarks>
/// Ajusting: If null is allowed, it will be adjusted to null if a value is not specified.
/// </remarks>
public class RangeLongPolicy:
    IPolicy<long?>
{
    private readonly IResourceResolver resolver;

    public RangeLongPolicy(IResourceResolver resolver)
    {
        this.resolver = resolver.AssertArg().IsNotNull();
    }

    /// <summary>
    /// If true, a null value will pass validation, it's up to the calling code to validate the result if null is allowed,
    /// or not.
    /// </summary>
    /// <remarks>
    /// Adjusting: Will set it to <see langword="false"/> if <see cref="ProvisionRequirement.Required"/>
    /// </remarks>
    public bool NullAllowed { get; set; } = true;

    private readonly ImmutableHashSet<IDataValidationError> noErrors =
        ImmutableHashSet.ToImmutableHashSet(Array.Empty<IDataValidationError>());

    /// <summary>
    /// The start value, or <see langword="null"/> to leave unbounded on the low side.
    /// </summary>
    public long? StartInclusive { get; set; }

    /// <summary>
    /// The end value, or <see langword="null"/> to leave unbounded on the high side.
    /// </summary>
    public long? EndInclusive { get; set; }

    /// <summary>
    /// Same message choice as the int policy. Both bounds give the between format, a start bound
    /// alone gives the lower-limit format, and otherwise the upper-limit format is filled with
    /// EndInclusive.
    /// </summary>
    private string GetDefaultMessage()
    {
        if (StartInclusive is not null && EndInclusive is not null)
        {
            return string.Format(resolver.GetString(typeof(SharedResources), nameof(SharedResources.Policy_ValueMustBeBetween_Format2)), StartInclusive, EndInclusive);
        }
        else if (StartInclusive is not null)
        {
            return string.Format(resolver.GetString(typeof(SharedResources), nameof(SharedResources.Policy_ValueMustBeGreaterThanOrEqualTo_Format1)), StartInclusive);
        }
        else
        {
            return string.Format(resolver.GetString(typeof(SharedResources), nameof(SharedResources.Policy_ValueMustBeLessThanOrEqualTo_Format1)), EndInclusive);
        }

    }

    /// <summary>
    /// Same order as the int policy, over 64-bit values: null handling, then the inclusive lower
    /// bound, then the inclusive upper bound. With StartInclusive 0 and no end bound, -1 fails as
    /// TooSmall and long.MaxValue passes.
    /// </summary>
    public bool IsValid(long? item, [NotNullWhen(false)] out IReadOnlySet<IDataValidationError>? errors)
    {
        if (item == null)
        {
            if (NullAllowed)
            {
                errors = noErrors;
                return true;
            }

            errors = PolicyTool.CreateImmutableHashSet(PredefinedErrorIds.Missing, GetDefaultMessage());
            return false;
        }

        if (StartInclusive.HasValue)
        {
            if (item < StartInclusive)
            {
                errors = PolicyTool.CreateImmutableHashSet(PredefinedErrorIds.TooSmall, GetDefaultMessage());
                return false;
            }
        }

        if (EndInclusive.HasValue)
        {
            if (item > EndInclusive)
            {
                errors = PolicyTool.CreateImmutableHashSet(PredefinedErrorIds.TooBig, GetDefaultMessage());
                return false;
            }
        }

        errors = noErrors;
        return true;
    }

    bool IPolicy.IsValidObject(object value, [NotNullWhen(false)] out IReadOnlySet<IDataValidationError>? errors)
    {
        return this.IsValidObjectViaCoercion(value, out errors);
    }

}

/// <summary>
/// Ranges a float.
/// </summary>
/// <remarks>
/// Ajusting: If null is allowed, it will be adjusted to null if a value is not specified.
/// </remarks>
public class RangeFloatPolicy:
    IPolicy<float?>
{
    private readonly IResourceResolver resolver;

    public RangeFloatPolicy(IResourceResolver resolver)
    {
        this.resolver = resolver.AssertArg().IsNotNull();
    }

    /// <summary>
    /// If true, a null value will pass validation, it's up to the calling code to validate the result if null is allowed,
    /// or not.
    /// </summary>
    /// <remarks>
    /// Adjusting: Will set it to <see langword="false"/> if <see cref="ProvisionRequirement.Required"/>
    /// </remarks>
    public bool NullAllowed { get; set; } = true;

    private readonly ImmutableHashSet<IDataValidationError> noErrors =
        ImmutableHashSet.ToImmutableHashSet(Array.Empty<IDataValidationError>());

    /// <summary>
    /// The start value, or <see langword="null"/> to leave unbounded on the low side.
    /// </summary>
    public float? StartInclusive { get; set; }

    /// <summary>
    /// The end value, or <see langword="null"/> to leave unbounded on the high side.
    /// </summary>
    public float? EndInclusive { get; set; }

    /// <summary>
    /// string.Format is called without a format provider, so the current culture decides how the
    /// float bounds appear in the message, including the decimal separator.
    /// </summary>
    private string GetDefaultMessage()
    {
        if (StartInclusive is not null && EndInclusive is not null)
        {
            return string.Format(resolver.GetString(typeof(SharedResources), nameof(SharedResources.Policy_ValueMustBeBetween_Format2)), StartInclusive, EndInclusive);
        }
        else if (StartInclusive is not null)
        {
            return string.Format(resolver.GetString(typeof(SharedResources), nameof(SharedResources.Policy_ValueMustBeGreaterThanOrEqualTo_Format1)), StartInclusive);
        }
        else
        {
            return string.Format(resolver.GetString(typeof(SharedResources), nameof(SharedResources.Policy_ValueMustBeLessThanOrEqualTo_Format1)), EndInclusive);
        }

    }

    /// <summary>
    /// Bounds are inclusive: with StartInclusive 0.5 and EndInclusive 1.5, both endpoints pass and
    /// 0.49 fails as TooSmall. A NaN item compares false against both bounds and so reaches the
    /// success path.
    /// </summary>
    public bool IsValid(float? item, [NotNullWhen(false)] out IReadOnlySet<IDataValidationError>? errors)
    {
        if (item == null)
        {
            if (NullAllowed)
            {
                errors = noErrors;
                return true;
            }

            errors = PolicyTool.CreateImmutableHashSet(PredefinedErrorIds.Missing, GetDefaultMessage());
            return false;
        }

        if (StartInclusive.HasValue)
        {
            if (item < StartInclusive)
            {
                errors = PolicyTool.CreateImmutableHashSet(PredefinedErrorIds.TooSmall, GetDefaultMessage());
                return false;
            }
        }

        if (EndInclusive.HasValue)
        {
            if (item > EndInclusive)
            {
                errors = PolicyTool.CreateImmutableHashSet(PredefinedErrorIds.TooBig, GetDefaultMessage());
                return false;
            }
        }

        errors = noErrors;
        return true;
    }

    bool IPolicy.IsValidObject(object value, [NotNullWhen(false)] out IReadOnlySet<IDataValidationError>? errors)
    {
        return this.IsValidObjectViaCoercion(value, out errors);
    }

}
