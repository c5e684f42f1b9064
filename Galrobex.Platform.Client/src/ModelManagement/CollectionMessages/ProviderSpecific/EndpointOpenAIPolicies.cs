/*
 * Builds the four input rules for an OpenAI endpoint: organization, project, API key and model
 * name. Each is a TextPolicy with length limits, a nullability flag and a regex paired with a
 * lazily localized error message. Organization and project may be left null, while the key and
 * model name are required. Each rule sits in its own brace block, which only limits the scope of
 * its regex local.
 */
using Galrobex.Platform.Localizability;
using Galrobex.Platform.PolicyModel.DynamicPolicies;
using Galrobex.Platform.Text;
namespace Galrobex.Platform.ModelManagement.CollectionMessages.ProviderSpecific;

/// <summary>
/// A message containing the data needed to create or update an OpenAI endpoint policy.
/// </summary>
public class EndpointOpenAIPolicies
{
  #region Public Constructors

  /// <summary>
  /// Initializes a new instance of the <see cref="EndpointOpenAIPolicies"/> class.
  /// </summary>
  /// <param name="resourceResolver">The resource resolver.</param>
  public EndpointOpenAIPolicies(IResourceResolver resourceResolver)
  {
    {
      // Organization, project and API key all use the same dash rule from RegexPredefined; only
      // the model name uses a different pattern.
      var orgRegex = RegexPredefined.AlphaNumericDashesNoDoubleDashesAndCannotStartOrEndWithDashes();
      // An organization runs 8 to 128 characters when given; NullAllowed lets it be omitted.
      OrganizationPolicy = new TextPolicy(resourceResolver)
      {
        LengthMin = 8,
        LengthMax = 128,
        NullAllowed = true, // this one can be empty; org is optional
        RegexErrorPair = new RegexErrorPair(
          orgRegex,
          () => orgRegex.GetLocalizedDescription(resourceResolver)
        )
      };
    }

    {
      // AlphaNumericDashesNoDoubleDashesAndCannotStartOrEndWithDashes
      var projectRegex = RegexPredefined.AlphaNumericDashesNoDoubleDashesAndCannotStartOrEndWithDashes();
      // A project may be as short as 3 characters, shorter than the 8 an organization needs.
      ProjectPolicy = new TextPolicy(resourceResolver)
      {
        LengthMin = 3,
        LengthMax = 128,
        NullAllowed = true, // this one can be empty; project is optional
        RegexErrorPair = new RegexErrorPair(
          projectRegex,
          () => projectRegex.GetLocalizedDescription(resourceResolver)
        )
      };
    }

    {
      // AlphaNumericDashesNoDoubleDashesAndCannotStartOrEndWithDashes is used for the API key, because they can be anything.
      var apiKeyRegex = RegexPredefined.AlphaNumericDashesNoDoubleDashesAndCannotStartOrEndWithDashes();
      // The OpenAI key needs at least 32 characters, more than the 24 the Azure OpenAI policy asks
      // for.
      ApiKeyPolicy = new TextPolicy(resourceResolver)
      {
        LengthMin = 32,
        LengthMax = 128,
        NullAllowed = false,
        RegexErrorPair = new RegexErrorPair(
          apiKeyRegex,
          () => apiKeyRegex.GetLocalizedDescription(resourceResolver)
        )
      };
    }

    {
      // AlphaNumericWithDotsAndDashesStartEndAlphaNumeric
      var regex = RegexPredefined.AlphaNumericWithDotsAndDashesStartEndAlphaNumeric();
      // The default model name "gpt-4o" has 6 characters, inside this 3 to 128 range.
      ThirdPartyModelNamePolicy = new TextPolicy(resourceResolver)
      {
        LengthMin = 3,
        LengthMax = 128,
        NullAllowed = false,
        RegexErrorPair = new RegexErrorPair(
          regex,
          () => regex.GetLocalizedDescription(resourceResolver)
        )
      };
    }
  }

  #endregion

  #region Public Properties

  /// <summary>
  /// Gets the organization policy.
  /// </summary>
  public TextPolicy OrganizationPolicy { get; }

  /// <summary>
  /// Gets the project policy.
  /// </summary>
  public TextPolicy ProjectPolicy { get; }

  /// <summary>
  /// Gets the API key policy.
  /// </summary>
  public TextPolicy ApiKeyPolicy { get; }

  /// <summary>
  /// Gets the model name policy.
  /// </summary>
  public TextPolicy ThirdPartyModelNamePolicy { get; }

  #endregion
}
