/*
 * Accepts a string only when it parses as an absolute URI whose scheme is in an allowed set, which
 * by default holds http and https. The allowed set starts as a shared static default. It is copied
 * into a per-instance set the first time AllowedSchemes is read, so editing it never changes other
 * instances. The error message lists whichever set is in effect.
 */
using System.Collections.Immutable;
using System.Diagnostics.CodeAnalysis;
using Calcium;
using Calcium.UIModel.Validation;
using Galrobex.Platform.Localizability;

namespace Galrobex.Platform.PolicyModel.DynamicPolicies;

/// <summary>
/// Validates the a URL.
/// </summary>
public class UrlPolicy:
    IPolicy<string>
{
    private static readonly ImmutableHashSet<IDataValidationError> noErrors =
        ImmutableHashSet.ToImmutableHashSet(Array.Empty<IDataValidationError>());

    private static readonly HashSet<string> defaultSchemes =
    [
        Uri.UriSchemeHttp, Uri.UriSchemeHttps,
    ];

    private HashSet<string>? allowedSchemes;
    private readonly IResourceResolver resolver;

    /// <summary>
    /// Relative references such as "/path" fail the absolute parse and never reach the scheme
    /// check. Uri reports the scheme in lowercase and the set uses the default case-sensitive
    /// comparer, so scheme names added to AllowedSchemes must be lowercase.
    /// </summary>
    public bool IsValidUrl(string url)
    {
        if (Uri.TryCreate(url, UriKind.Absolute, out Uri? uri))
        {
            if ((allowedSchemes ?? defaultSchemes).Contains(uri.Scheme))
            {
                return true;
            }
        }

        return false;
    }

    /// <summary>
    /// Gets the <see cref="Uri.Scheme"/>s that are allowed. The default schems are <see cref="Uri.UriSchemeHttp"/> and
    /// <see cref="Uri.UriSchemeHttps"/>.
    /// </summary>
    public HashSet<string> AllowedSchemes => allowedSchemes ??= new HashSet<string>(defaultSchemes);

    public UrlPolicy(IResourceResolver resolver)
    {
        this.resolver = resolver.AssertArg().IsNotNull();
    }

    private string GetSchemesForLocalizedString()
    {
        IEnumerable<string> schemes = allowedSchemes ?? defaultSchemes;
        // With the default schemes this gives "http, https" for the message placeholder.
        return string.Join(", ", schemes);
    }


    public bool IsValid(string item, [NotNullWhen(false)] out IReadOnlySet<IDataValidationError>? errors)
    {
        // ReSharper disable once InconsistentNaming
        string GetErrorMessageLocal()
        {
            string message = string.Format(
                resolver.GetString(typeof(SharedResources), nameof(SharedResources.Policy_MustBeUrl_Format1)),
                GetSchemesForLocalizedString());
            return message;
        }

        // Null reports NullOrWhiteSpace. An empty or whitespace string is not caught here; it
        // fails the parse below and reports Invalid.
        if (item == null)
        {
            errors = PolicyTool.CreateImmutableHashSet(PredefinedErrorIds.NullOrWhiteSpace, GetErrorMessageLocal());
            return false;
        }

        if (!this.IsValidUrl(item))
        {
            errors = PolicyTool.CreateImmutableHashSet(PredefinedErrorIds.Invalid, GetErrorMessageLocal());
            return false;
        }

        errors = noErrors;
        return true;
    }

    bool IPolicy.IsValidObject(object value, [NotNullWhen(false)] out IReadOnlySet<IDataValidationError>? errors)
    {
        return this.IsValidObjectViaCoercion(value, out errors);
    }
}
