/*
 * Builds the validation rule for organization names from a resource resolver, which supplies the
 * localized error text.
 */
namespace Galrobex.Platform.OrganizationModel.Policies;

using Galrobex.Platform.Localizability;
using Galrobex.Platform.PolicyModel.DynamicPolicies;
using Galrobex.Platform.Text;
using System.Text.RegularExpressions;

public class OrganizationPolicies
{
    public OrganizationPolicies
    (
        IResourceResolver resourceResolver
    )
    {
        Regex nameRegex = RegexPredefined.AlphaNumericDashesNoDoubleDashesAndCannotStartOrEndWithDashes();
        // Names must be 4 to 128 characters long, non-null and match the predefined regex; for
        // example, a 3-character name is rejected by the length minimum whatever the pattern says.
        this.OrganizationNamePolicy
            = new TextPolicy(resourceResolver)
            {
                LengthMin = 4,
                LengthMax = 128,
                NullAllowed = false,
                RegexErrorPair = new RegexErrorPair(nameRegex, () => nameRegex.GetLocalizedDescription(resourceResolver))
            };
    }

    public TextPolicy OrganizationNamePolicy { get; }
}
