/*
 * Validates a string against null and emptiness rules, length limits and an optional regular
 * expression, and returns one localized error for the first rule broken. IsValid checks in a fixed
 * order: null, then empty or whitespace-only, then exact length, minimum length, maximum length,
 * and last the regex. An earlier failure therefore hides any later ones. The null and empty paths
 * share one message builder, which describes the length limits when any exist and otherwise falls
 * back to a plain required message. RegexErrorPair holds the pattern together with a callback that
 * produces the failure text only when a match fails.
 */
using System.Collections.Immutable;
using System.Diagnostics.CodeAnalysis;
using System.Text.RegularExpressions;
using Calcium;
using Calcium.UIModel.Validation;
using Galrobex.Platform.Localizability;

namespace Galrobex.Platform.PolicyModel.DynamicPolicies;

/// <summary>
/// A policy for validating text-based properties and parameters.
/// </summary>
/// <remarks>
/// Ajusting: If Required (NullAllowed is false), EmptyAllowed is set to false.
/// </remarks>
public class TextPolicy:
    IPolicy<string>
{
    private readonly IResourceResolver resolver;

    public TextPolicy(IResourceResolver resolver)
    {
        // Every failure path reads its message through the resolver, so a null resolver is
        // rejected at construction.
        this.resolver = resolver.AssertArg().IsNotNull();
    }

    private static readonly ImmutableHashSet<IDataValidationError> noErrors =
        ImmutableHashSet.ToImmutableHashSet(Array.Empty<IDataValidationError>());

    /// <summary>
    /// The minimum required length, or <see langword="null"/> to allow any length of text.
    /// </summary>
    public required int? LengthMin { get; set; }

    /// <summary>
    /// The maximum required length, or <see langword="null"/> to allow any length of text.
    /// </summary>
    public required int? LengthMax { get; set; }

    /// <summary>
    /// If true, NULL values will pass validation, otherwise, there will be an error if the value is null. Similar to,
    /// 'Required' if set to false).
    /// </summary>
    public required bool NullAllowed { get; set; }

    /// <summary>
    /// If true, a 0 length text value will pass validation. If <see langword="null"/>, <see cref="NullAllowed"/> is used.
    /// </summary>
    public bool? EmptyAllowed { get; set; }

    /// <summary>
    /// If true, then whitespace-only strings will be treated as empty.
    /// </summary>
    public bool TreatWhitespaceAsEmpty { get; set; }


    /// <summary>
    /// A pair of error message and regex, else <see langword="null"/> to not check.
    /// </summary>
    public RegexErrorPair? RegexErrorPair { get; set; }

    private string GetResx(string nameofResource, object arg)
    {
        return string.Format(resolver.GetString(typeof(SharedResources), nameofResource), arg);
    }

    /// <summary>
    /// Chooses the message from the length settings rather than from the cause, and always uses the
    /// NullOrWhiteSpace error id. LengthMin 3 with LengthMax 3 gives the exact-count message with
    /// 3. LengthMin 3 alone, or with a different maximum, gives the at-least message. LengthMax 20
    /// alone gives the at-most message with 20. Neither limit gives the required message.
    /// </summary>
    private IReadOnlySet<IDataValidationError> BuildRequiredOrLengthError()
    {
        string errorMessage;
        if (LengthMin != null)
        {
            if (LengthMin == LengthMax)
            {
                errorMessage = GetResx(nameof(SharedResources.Policy_MustHaveArg1Characters_Format1), LengthMin);
            }
            else
            {
                errorMessage = GetResx(nameof(SharedResources.Policy_MustBeGreaterThanOrEqualToArg1Characters_Format1),
                    LengthMin);
            }
        }
        else if (LengthMax != null)
        {
            errorMessage = GetResx(nameof(SharedResources.Policy_MustBeLessThanOrEqualToArg1Characters_Format1),
                LengthMax);
        }
        else
        {
            errorMessage = resolver.GetString(typeof(SharedResources), nameof(SharedResources.Policy_Required));
        }

        return PolicyTool.CreateImmutableHashSet(PredefinedErrorIds.NullOrWhiteSpace, errorMessage);
    }

    /// <inheritdoc />
    public bool IsValid(string? text, [NotNullWhen(false)] out IReadOnlySet<IDataValidationError>? errors)
    {
        if (text == null)
        {
            if (NullAllowed)
            {
                errors = noErrors;
                return true;
            }

            errors = BuildRequiredOrLengthError();
            return false;
        }

        // An empty string always counts as empty. A whitespace-only string such as three spaces
        // counts as empty only when TreatWhitespaceAsEmpty is set; otherwise it goes on to the
        // length and regex checks.
        bool emptyTreatment = (text.Length == 0) || (this.TreatWhitespaceAsEmpty && string.IsNullOrWhiteSpace(text));
        // An unset EmptyAllowed takes the value of NullAllowed, so a policy that rejects null also
        // rejects empty text unless EmptyAllowed is explicitly set to true.
        bool emptyAllowedTreatment = this.EmptyAllowed ?? this.NullAllowed;


        if (emptyTreatment)
        {
            if (emptyAllowedTreatment)
            {
                errors = noErrors;
                return true;
            }

            errors = BuildRequiredOrLengthError();
            return false;
        }

        // This runs before the separate minimum and maximum checks, so a fixed length reports the
        // exact-count message under Invalid. With both limits at 5, "abcd" and "abcdef" fail here
        // rather than as TooShort or TooLong.
        if (this.LengthMin != null && this.LengthMin == this.LengthMax)
        {
            if (text.Length != this.LengthMin)
            {
                string errorMessage = string.Format(
                    resolver.GetString(typeof(SharedResources),
                        nameof(SharedResources.Policy_MustHaveArg1Characters_Format1)), this.LengthMin);
                errors = PolicyTool.CreateImmutableHashSet(PredefinedErrorIds.Invalid, errorMessage);
                return false;
            }
        }


        if (this.LengthMin != null)
        {
            // With LengthMin 3, "ab" fails as TooShort. Length counts UTF-16 code units, so a
            // character outside the Basic Multilingual Plane counts as two.
            if (text.Length < this.LengthMin)
            {
                string errorMessage = string.Format(
                    resolver.GetString(typeof(SharedResources),
                        nameof(SharedResources.Policy_MustBeGreaterThanOrEqualToArg1Characters_Format1)),
                    this.LengthMin);
                errors = PolicyTool.CreateImmutableHashSet(PredefinedErrorIds.TooShort, errorMessage);
                return false;
            }
        }

        if (this.LengthMax != null)
        {
            if (text.Length > this.LengthMax)
            {
                string errorMessage = string.Format(
                    resolver.GetString(typeof(SharedResources),
                        nameof(SharedResources.Policy_MustBeLessThanOrEqualToArg1Characters_Format1)),
                    this.LengthMax);
                errors = PolicyTool.CreateImmutableHashSet(PredefinedErrorIds.TooLong, errorMessage);
                return false;
            }
        }

        // The regex runs only after every length check has passed, and the callback produces the
        // failure message only at this point.
        if (this.RegexErrorPair != null)
        {
            if (!this.RegexErrorPair.Regex.IsMatch(text))
            {
                string errorMessage = this.RegexErrorPair.RegexFailureMessageFunc();
                errors = PolicyTool.CreateImmutableHashSet(PredefinedErrorIds.Invalid, errorMessage);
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
/// A pair of error message and regex.
/// </summary>
public class RegexErrorPair
{
    /// <summary>
    /// Gets the regex to use.
    /// </summary>
    public Regex Regex { get; }

    /// <summary>
    /// The error message to show if regex produces <see langword="false"/>.
    /// </summary>
    public Func<string> RegexFailureMessageFunc { get; }

    /// <summary>
    /// Both arguments must be non-null. There are no setters, so the pair cannot change after
    /// construction.
    /// </summary>
    public RegexErrorPair(Regex regex, Func<string> regexFailureMessageFunc)
    {
        this.Regex = regex ?? throw new ArgumentNullException(nameof(regex));
        this.RegexFailureMessageFunc =
            regexFailureMessageFunc ?? throw new ArgumentNullException(nameof(regexFailureMessageFunc));
    }

}
