/*
 * Validates a username in four ordered steps: a blank check, a trimmed length between 3 and 32
 * characters, and then the pattern returned by RegexPredefined. Each failure returns one localized
 * message with an id from the nested ErrorIds class. Success returns a shared empty set. Length is
 * measured on the trimmed text, while the pattern is applied to the string as passed in.
 */
using System.Collections.Immutable;
using System.Diagnostics.CodeAnalysis;

using Calcium;
using Calcium.UIModel.Validation;

using Galrobex.Platform.Localizability;
using Galrobex.Platform.PolicyModel;
using Galrobex.Platform.Text;

namespace Galrobex.Platform.Policies;
/// <summary>
/// A policy determining if a username is valid.
/// </summary>
internal class UsernamePolicy : IPolicy<string>
{
  private readonly IResourceResolver resolver;

  private static readonly ImmutableHashSet<IDataValidationError> noErrors = [];

  private const int lengthMin = 3;

  private const int lengthMax= 32;

  /// <summary>
  /// Creates a new instance of this class.
  /// </summary>
  /// <param name="resolver">The resource resolver.</param>
  public UsernamePolicy(IResourceResolver resolver)
  {
    this.resolver = AssertArg.IsNotNull(resolver, nameof(resolver));
  }

  /// <summary>
  /// Determines if a username is valid.
  /// </summary>
  /// <param name="userName">The username to check.</param>
  /// <returns>True if the username is valid, otherwise false and <paramref name="errors"/> holds the errors.</returns>
  public bool IsValid(string userName, [NotNullWhen(false)] out IReadOnlySet<IDataValidationError>? errors)
  {
    if (string.IsNullOrWhiteSpace(userName))
    {
      // Blank input reuses the minimum-length message, formatted with 3, but is reported under its
      // own NullOrWhiteSpace id.
      var message = string.Format(this.resolver.GetString
        (typeof(SharedResources), "Policy_MustBeGreaterThanArg1Characters_Format1"), UsernamePolicy.lengthMin);

      errors = PolicyTool.CreateImmutableHashSet(UsernamePolicy.ErrorIds.NullOrWhiteSpace, message);
      return false;
    }

    // Because of the trim, "  ab  " counts as 2 characters and fails as TooShort, while "  abc  "
    // counts as 3 and passes the length checks.
    var trimmedUserName = userName.Trim();

    if (trimmedUserName.Length < lengthMin)
    {
      var message = string.Format(this.resolver.GetString
        (typeof(SharedResources), "Policy_MustBeGreaterThanArg1Characters_Format1"), lengthMin);

      errors = PolicyTool.CreateImmutableHashSet(UsernamePolicy.ErrorIds.TooShort, message);
      return false;
    }

    if (trimmedUserName.Length > UsernamePolicy.lengthMax)
    {
      var message = string.Format(this.resolver.GetString(typeof
        (SharedResources), "Policy_MustBeLessThanOrEqualToArg1Characters_Format1"), lengthMax);

      errors = PolicyTool.CreateImmutableHashSet(UsernamePolicy.ErrorIds.TooLong, message);
      return false;
    }

    // Make sure that the string doesn't contain any bad character.
    var userNameRegex = RegexPredefined.AlphaNumericDashesNoDoubleDashesAndCannotStartOrEndWithDashes();

    if (!userNameRegex.IsMatch(userName))
    {
      var message = userNameRegex.GetLocalizedDescription(this.resolver);

      errors = PolicyTool.CreateImmutableHashSet(UsernamePolicy.ErrorIds.Invalid, message);
      return false;
    }

    // Returning the shared empty set avoids an allocation on every successful call, so callers
    // must not expect a fresh instance.
    errors = UsernamePolicy.noErrors;
    return true;
  }

  /// <inheritdoc />
  bool IPolicy.IsValidObject(object value, [NotNullWhen(false)] out IReadOnlySet<IDataValidationError>? errors)
    => ((IPolicy<string>)this).IsValidObjectViaCoercion(value, out errors);

  /// <summary>
  /// The identifiers of the errors raised by this policy.
  /// </summary>
  private static class ErrorIds
  {
    /// <summary>
    /// Fixed identifiers let callers recognize a failure without relying on the localized message
    /// text.
    /// </summary>
    internal static readonly Guid NullOrWhiteSpace = new("c623e605-ffa6-4931-8215-7b6a09af8d06");
    internal static readonly Guid TooShort = new("0dca7aa1-52db-4162-8024-2808e7fbd9e9");
    internal static readonly Guid TooLong = new("83729928-2009-4f96-9f76-e95f91f28cfd");
    internal static readonly Guid Invalid = new("9febbe4c-88bc-4711-aebc-3e40283b0aa6");
  }
}
