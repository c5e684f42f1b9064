/*
 * Groups the validation policies for a space agent's editable fields, each created with the shared
 * resource resolver.
 */
using Calcium;
using Galrobex.Platform.Localizability;
using Galrobex.Platform.Policies;
using Galrobex.Platform.PolicyModel;
using Galrobex.Platform.PolicyModel.DynamicPolicies;

namespace Galrobex.Platform.AgentsModel.Policies;

internal class SpaceAgentPolicies {
  public SpaceAgentPolicies(IResourceResolver resourceResolver) {
    this.UsernamePolicy = new UsernamePolicy(resourceResolver);
    this.ModelPublicIdPolicy = new ObjectPolicy(resourceResolver) {
      Requirement = ProvisionRequirement.Optional,
    };
    // Persona must be present and between 32 and 256 characters long.
    this.PersonaPolicy = new TextPolicy(resourceResolver) {
      LengthMin = 32,
      LengthMax = 256,
      NullAllowed = false,
    };
    // Instructions may be null or empty and have no upper length limit.
    this.InstructionsPolicy = new TextPolicy(resourceResolver) {
      LengthMin = 0,
      LengthMax = null,
      NullAllowed = true,
    };
    // The competency summary may be null and may be up to 512 characters long.
    this.CompetencySummaryPolicy = new TextPolicy(resourceResolver) {
      LengthMin = 0,
      LengthMax = 512,
      NullAllowed = true,
    };
    // Temperature, when given, must lie between 0 and 1 inclusive: 0 and 1 both pass, while 1.01
    // fails.
    this.TemperatureFloatBetween0And1InclusivePolicy = new RangeFloatPolicy(resourceResolver) {
      StartInclusive = 0f,
      EndInclusive = 1f,
      NullAllowed = true,
    };
  }
  public UsernamePolicy UsernamePolicy { get; }
  public ObjectPolicy ModelPublicIdPolicy { get; }
  public TextPolicy PersonaPolicy { get; }
  public TextPolicy InstructionsPolicy { get; }
  public TextPolicy CompetencySummaryPolicy { get; }
  public RangeFloatPolicy TemperatureFloatBetween0And1InclusivePolicy { get; }
}
