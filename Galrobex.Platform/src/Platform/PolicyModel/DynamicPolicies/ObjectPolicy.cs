/*
 * Checks whether a value is present or absent according to the Requirement setting and returns a
 * localized error from the shared resources when the rule is broken. Required rejects null and
 * Guid.Empty with the Missing error id. MustNotBeProvided rejects a provided value with its own
 * error id. Any other requirement accepts everything. The untyped IsValidObject hands the value to
 * the coercion helper instead of checking it directly.
 */
using System.Collections.Immutable;
using System.Diagnostics.CodeAnalysis;
using Calcium;
using Calcium.UIModel.Validation;
using Galrobex.Platform.Localizability;

namespace Galrobex.Platform.PolicyModel.DynamicPolicies;

/// <summary>
/// A dynamic policy which can ajust and validate an object based on user-provided configuration.
/// </summary>
/// <remarks>
/// Ajusting: If Required (the default), GUID.empty and null are not allowed.
/// </remarks>
public class ObjectPolicy:
    IPolicy<object>
{
    private readonly IResourceResolver resolver;

    public ObjectPolicy(IResourceResolver resolver)
    {
        // The resolver must be non-null because both error paths look up their message through it.
        this.resolver = resolver.AssertArg().IsNotNull();
    }

    public required ProvisionRequirement Requirement { get; set; }

    private static readonly ImmutableHashSet<IDataValidationError> noErrors =
        ImmutableHashSet.ToImmutableHashSet(Array.Empty<IDataValidationError>());

    public bool IsValid(object? value, [NotNullWhen(false)] out IReadOnlySet<IDataValidationError>? errors)
    {
        if (Requirement == ProvisionRequirement.Required)
        {
            // A boxed Guid.Empty counts as missing just like null, so an unset identifier fails.
            if (value == null || (value is Guid guid && guid == Guid.Empty))
            {
                string required = resolver.GetString(typeof(SharedResources), nameof(SharedResources.Policy_Required));
                errors = PolicyTool.CreateImmutableHashSet(PredefinedErrorIds.Missing, required);
                return false;
            }
        }
        else if (Requirement == ProvisionRequirement.MustNotBeProvided)
        {
            if ((value is Guid guid2 && guid2 != Guid.Empty) ||
                (value is string text && !string.IsNullOrEmpty(text)) ||
                (value != null && value is not Guid && value is not string))
            {
                string error =
                    resolver.GetString(typeof(SharedResources), nameof(SharedResources.Policy_MustNotBeProvided));
                errors = PolicyTool.CreateImmutableHashSet(PredefinedErrorIds.MustNotBeProvided, error);
                return false;
            }
        }

        // Reached for any requirement other than Required and MustNotBeProvided, and for values
        // that satisfy either rule.
        errors = noErrors;
        return true;
    }


    bool IPolicy.IsValidObject(object value, [NotNullWhen(false)] out IReadOnlySet<IDataValidationError>? errors)
    {
        return this.IsValidObjectViaCoercion(value, out errors);
    }

}
