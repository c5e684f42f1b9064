/*
 * Builds the validation rules for operation fields from one resource resolver. The operation name
 * must be 1 to 64 characters and match a predefined pattern. Instructions must have at least 2
 * characters, with no upper limit, and null is rejected for both. The agent id is mandatory.
 */
using Galrobex.Platform.Localizability;
using Galrobex.Platform.PolicyModel.DynamicPolicies;
using Galrobex.Platform.Text;

namespace Galrobex.Platform.OperationsModel.Policies;

#pragma warning disable CS8618 // Non-nullable property must contain a non-null value when exiting constructor. Consider declaring as nullable.
public class OperationPolicies {
	public OperationPolicies(IResourceResolver resourceResolver) {
		// The regex is fetched once and shared by the policy and by its description lambda.
		var operationNameRegex = RegexPredefined.AlphaNumericDashesNoDoubleDashesAndCannotStartOrEndWithDashes();
		this.OperationNamePolicy = new TextPolicy(resourceResolver) {
			LengthMin = 1,
			LengthMax = 64,
			NullAllowed = false,
			RegexErrorPair = new RegexErrorPair(operationNameRegex, () => operationNameRegex.GetLocalizedDescription(resourceResolver))
		};
		this.InstructionsPolicy = new TextPolicy(resourceResolver) {
			LengthMin = 2,
			LengthMax = null,
			NullAllowed = false,
		};
		// This marks the agent id as mandatory, with no rule on its value.
		this.AgentPublicIdPolicy = new ObjectPolicy(resourceResolver) {
			Requirement = ProvisionRequirement.Mandatory,
		};
	}

	public TextPolicy OperationNamePolicy { get; }
	public TextPolicy InstructionsPolicy { get; }
	public ObjectPolicy AgentPublicIdPolicy { get; }
}
#pragma warning restore CS8618 // Non-nullable property must contain a non-null value when exiting constructor. Consider declaring as nullable.
