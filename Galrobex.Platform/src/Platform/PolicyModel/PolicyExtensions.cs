/*
 * Lets a typed validation policy check a value held as object: the value is first converted
 * through PolicyValueCoercer, then passed to the policy's IsValid.
 */
using Calcium.UIModel.Validation;
using System.Diagnostics.CodeAnalysis;

namespace Galrobex.Platform.PolicyModel;

public static class PolicyExtensions
{
    /// <summary>
    /// Validates the given object by attempting to treat it as a type T. This is NOT *exact*, but
    /// rather permits shorts to be treated as ints, for example.
    /// </summary>
    /// <typeparam name="T">The type T to attempt to coerce the given 'value' object to.</typeparam>
    /// <param name="policy">The policy interface which provides the validation function provided the type T.</param>
    /// <param name="value">The value to coerce/treat as type T when applying the provided validation function.</param>
    /// <param name="errors">The error references supplied by executing the policy against the provided value.</param>
    /// <returns>True if the policy validation passed; otherwise, false.</returns>
    public static bool IsValidObjectViaCoercion<T>(
        this IPolicy<T> policy,
        object value,
        [NotNullWhen(false)] out IReadOnlySet<IDataValidationError> errors)
    {
        // Conversion accepts only null, which becomes default(T), or a value that already is a T.
        // Any other value throws InvalidOperationException before the policy runs, so errors is
        // never filled in that case.
        return policy.IsValid(
            PolicyValueCoercer.CoerceOrThrow<T>(value),
            out errors);
    }
}
