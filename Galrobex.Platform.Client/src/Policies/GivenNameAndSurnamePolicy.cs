/*
 * Validates a person's given name and surname with two matching policies, each of which passes the
 * work to an inner TextPolicy built in its constructor. Both require a non-null value of 1 to 64
 * characters that matches the predefined person-name pattern. The untyped IsValidObject path
 * coerces its argument to a string before reusing IsValid.
 */
using System.Diagnostics.CodeAnalysis;

using Calcium;
using Calcium.UIModel.Validation;

using Galrobex.Platform.Localizability;
using Galrobex.Platform.PolicyModel;
using Galrobex.Platform.PolicyModel.DynamicPolicies;
using Galrobex.Platform.Text;

namespace Galrobex.Platform.Policies;

/// <summary>
/// A policy for the user's given name.
/// </summary>
internal class GivenNamePolicy : IPolicy<string>
{
  private TextPolicy NamePolicy { get; }

  public GivenNamePolicy(IResourceResolver resourceResolver)
  {
    AssertArg.IsNotNull(resourceResolver, nameof(resourceResolver));

    // The same regex instance is used for matching and inside the callback that produces the
    // localized error text, so the message always describes the pattern that was applied.
    var nameRegex = RegexPredefined.PersonName();

    // The name may not be null or empty.
    NamePolicy = new TextPolicy(resourceResolver)
    {
      LengthMin = 1,
      LengthMax = 64,
      NullAllowed = false,
      RegexErrorPair = new RegexErrorPair(nameRegex, () => nameRegex.GetLocalizedDescription(resourceResolver))
    };
  }

  public bool IsValid(string item, [NotNullWhen(false)] out IReadOnlySet<IDataValidationError>? errors)
    => this.NamePolicy.IsValid(item, out errors);

  bool IPolicy.IsValidObject(object value, [NotNullWhen(false)] out IReadOnlySet<IDataValidationError>? errors)
    => ((IPolicy<string>)this).IsValidObjectViaCoercion(value, out errors);
}

/// <summary>
/// A policy for the user's surname.
/// </summary>
internal class SurnamePolicy : IPolicy<string>
{
  private TextPolicy NamePolicy { get; }

  public SurnamePolicy(IResourceResolver resourceResolver)
  {
    AssertArg.IsNotNull(resourceResolver, nameof(resourceResolver));

    // Kept in step with GivenNamePolicy by hand, so changing the bounds or the pattern here
    // affects surnames only.
    var nameRegex = RegexPredefined.PersonName();

    // The name may not be null or empty.
    NamePolicy = new TextPolicy(resourceResolver)
    {
      LengthMin = 1,
      LengthMax = 64,
      NullAllowed = false,
      RegexErrorPair = new RegexErrorPair(nameRegex, () => nameRegex.GetLocalizedDescription(resourceResolver))
    };
  }

  public bool IsValid(string item, [NotNullWhen(false)] out IReadOnlySet<IDataValidationError>? errors)
    => this.NamePolicy.IsValid(item, out errors);

  bool IPolicy.IsValidObject(object value, [NotNullWhen(false)] out IReadOnlySet<IDataValidationError>? errors)
    => ((IPolicy<string>)this).IsValidObjectViaCoercion(value, out errors);
}
