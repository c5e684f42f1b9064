/*
 * Builds the validation rule for language model names, using the resource resolver for localized
 * error text.
 */
namespace Galrobex.Platform.ModelManagement.CollectionMessages.Policies;

using Galrobex.Platform.Localizability;
using Galrobex.Platform.PolicyModel.DynamicPolicies;
using Galrobex.Platform.Text;
using System.Text.RegularExpressions;

public class LanguageModelPolicies
{
    public LanguageModelPolicies
    (
        IResourceResolver resourceResolver
    )
    {
        Regex modelNameRegex = RegexPredefined.AlphaNumericDashesNoDoubleDashesAndCannotStartOrEndWithDashes();
        // Same pattern as organization names but capped at 32 characters, so a 40-character name
        // fails here; nulls are rejected and the minimum is 4.
        this.ModelNamePolicy
            = new TextPolicy(resourceResolver)
            {
                LengthMin = 4,
                LengthMax = 32,
                NullAllowed = false,
                RegexErrorPair = new RegexErrorPair(modelNameRegex, () => modelNameRegex.GetLocalizedDescription(resourceResolver))
            };
    }

    public TextPolicy ModelNamePolicy { get; }

}
