/*
 * Builds the validation rule for an Azure OpenAI API key once per instance, so input code can read
 * ApiKeyPolicy to check a key's length, presence and character pattern and get a localized message
 * when the pattern fails.
 */
using Galrobex.Platform.Localizability;
using Galrobex.Platform.PolicyModel.DynamicPolicies;
using Galrobex.Platform.Text;
namespace Galrobex.Platform.ModelManagement.CollectionMessages.ProviderSpecific;

/// <summary>
/// A message containing the data needed to create or update an AzureOpenAI endpoint policy.
/// </summary>
public class EndpointAzureOpenAIPolicies
{
  #region Public Constructors

  /// <summary>
  /// Initializes a new instance of the <see cref="EndpointAzureOpenAIPolicies"/> class.
  /// </summary>
  /// <param name="resourceResolver">The resource resolver.</param>
  public EndpointAzureOpenAIPolicies(IResourceResolver resourceResolver)
  {
    // AlphaNumericDashesNoDoubleDashesAndCannotStartOrEndWithDashes is used for the API key, because they can be anything.
    var apiKeyRegex = RegexPredefined.AlphaNumericDashesNoDoubleDashesAndCannotStartOrEndWithDashes();
    // A key must be 24 to 128 characters and may not be null; the error text is looked up from
    // resourceResolver only when the lambda is invoked, not here.
    ApiKeyPolicy = new TextPolicy(resourceResolver)
    {
      LengthMin = 24,
      LengthMax = 128,
      NullAllowed = false,
      RegexErrorPair = new RegexErrorPair(
        apiKeyRegex,
        () => apiKeyRegex.GetLocalizedDescription(resourceResolver)
      )
    };
  }

  #endregion

  #region Public Properties

  /// <summary>
  /// Gets the API key policy.
  /// </summary>
  public TextPolicy ApiKeyPolicy { get; }

  #endregion
}
