/*
 * Holds the validation rule for a registered event's name, built once from resourceResolver so
 * forms can check a name and show a localized pattern error.
 */
using Galrobex.Platform.Localizability;
using Galrobex.Platform.PolicyModel.DynamicPolicies;
using Galrobex.Platform.Text;
namespace Galrobex.Platform.Eventing.Policies;

/// <summary>
/// A message that contains the policies for registered events.
/// </summary>
public class RegisteredEventPolicies
{
  #region Public Constructors

  /// <summary>
  /// Initializes a new instance of the <see cref="RegisteredEventPolicies"/> class.
  /// </summary>
  /// <param name="resourceResolver">The resource resolver.</param>
  public RegisteredEventPolicies(IResourceResolver resourceResolver)
  {
    // Uses the same dash rule as endpoint organization and project names.
    var eventNameRegex = RegexPredefined.AlphaNumericDashesNoDoubleDashesAndCannotStartOrEndWithDashes();
    // Names are required and run 1 to 32 characters; for example "order-created" has 13 and passes
    // the length check.
    EventNamePolicy = new TextPolicy(resourceResolver)
    {
      LengthMin = 1,
      LengthMax = 32,
      NullAllowed = false,
      RegexErrorPair = new RegexErrorPair(
        eventNameRegex,
        () => eventNameRegex.GetLocalizedDescription(resourceResolver)
      )
    };
  }

  #endregion

  #region Public Properties

  /// <summary>
  /// Gets the policy for the event name.
  /// </summary>
  public TextPolicy EventNamePolicy { get; }

  #endregion
}
