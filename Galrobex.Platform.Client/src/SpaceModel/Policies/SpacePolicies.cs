/*
 * Builds the validation rule for workspace names: 4 to 64 characters, not null, and matching the
 * predefined regex from RegexPredefined. When the pattern fails, the regex's localized description
 * serves as the error text, resolved through a lambda rather than in the constructor.
 */
using Galrobex.Platform.Localizability;
using Galrobex.Platform.PolicyModel.DynamicPolicies;
using Galrobex.Platform.Text;

namespace Galrobex.Platform.SpaceModel.Policies;

public class SpacePolicies
{
    public SpacePolicies(IResourceResolver resourceResolver)
    {
        var spaceNameRegex = RegexPredefined.AlphaNumericDashesNoDoubleDashesAndCannotStartOrEndWithDashes();

        SpaceNamePolicy = new TextPolicy(resourceResolver)
        {
            LengthMin = 4,
            LengthMax = 64,
            NullAllowed = false,
            RegexErrorPair = new RegexErrorPair(spaceNameRegex, () => spaceNameRegex.GetLocalizedDescription(resourceResolver))
        };
    }

    public TextPolicy SpaceNamePolicy { get; }
}
