/*
 * Checks that a password is not blank, has at least eight characters and contains both a letter
 * and a digit. The checks run in order and stop at the first failure. All three failures return
 * the same error id and message, so callers cannot tell which rule was broken. Success returns a
 * shared empty set rather than null.
 */
using System.Diagnostics.CodeAnalysis;
using System.Text.RegularExpressions;

using Calcium;
using Calcium.UIModel.Validation;

using Galrobex.Platform.Localizability;
using Galrobex.Platform.PolicyModel;

namespace Galrobex.Platform.Policies;

/// <summary>
/// A policy determining if a password is valid.
/// </summary>
internal partial class PasswordPolicy : IPolicy<string>
{
  private readonly IResourceResolver resolver;

  /// <summary>
  /// Used both as the length threshold and as the value formatted into the error message, so
  /// changing it keeps the text in step.
  /// </summary>
  private const int lengthMin = 8;

  /// <summary>
  /// Matches a password containing at least a letter and a digit.
  /// </summary>
  [GeneratedRegex("^(?=.*[A-Za-z])(?=.*\\d).+$")]
  private static partial Regex PasswordRegex();

  private static readonly System.Collections.Immutable.ImmutableHashSet<IDataValidationError>
    noErrors = [];

  /// <summary>
  /// Creates a new instance of this class.
  /// </summary>
  /// <param name="resolver">The resource resolver.</param>
  public PasswordPolicy(IResourceResolver resolver)
  {
    this.resolver = AssertArg.IsNotNull(resolver, nameof(resolver));
  }

  /// <summary>
  /// Determines if a password is valid.
  /// </summary>
  /// <param name="password">The password to check.</param>
  /// <returns>True if the password is valid, otherwise false and <paramref name="errors"/> holds the errors.</returns>
  public bool IsValid(string password, [NotNullWhen(false)] out IReadOnlySet<IDataValidationError>? errors)
  {
    // Helper method to avoid code duplication when it's about time to return some errors.
    // Assumes that the value of the message will never change for a given instance of policy, and we don't care about
    // how often the resource resolver is called.
    string GetFormatMessage() => string.Format(this.resolver.GetString
      (typeof(SharedResources), "Policy_PasswordFormat_Format1"), PasswordPolicy.lengthMin);

    // A string made only of whitespace fails here even when it is long enough, for example eight
    // spaces, before the length check could accept it.
    if (string.IsNullOrWhiteSpace(password))
    {
      errors = PolicyTool.CreateImmutableHashSet(PredefinedErrorIds.Invalid, GetFormatMessage());
      return false;
    }

    // Don't trim the string: whitespaces are part of the password.
    if (password.Length < lengthMin)
    {
      errors = PolicyTool.CreateImmutableHashSet(PredefinedErrorIds.Invalid, GetFormatMessage());
      return false;
    }

    // Make sure that the string contains at least a letter and a digit.
    if (!PasswordRegex().IsMatch(password))
    {
      // The lookaheads only require that a letter and a digit are present, so "abcdefg1" passes
      // while "abcdefgh" fails; other characters are allowed but not required.
      errors = PolicyTool.CreateImmutableHashSet(PredefinedErrorIds.Invalid, GetFormatMessage());
      return false;
    }
    errors = noErrors;
    return true;
  }

  /// <inheritdoc />
  bool IPolicy.IsValidObject(object value, [NotNullWhen(false)] out IReadOnlySet<IDataValidationError>? errors)
    => ((IPolicy<string>)this).IsValidObjectViaCoercion(value, out errors);
}
