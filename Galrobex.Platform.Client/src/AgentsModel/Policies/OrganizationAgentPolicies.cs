/*
 * Groups the validation policies for an organization agent's fields: a username policy and an
 * optional model public id policy, both built with the same resource resolver.
 */
using Calcium;
using Galrobex.Platform.Localizability;
using Galrobex.Platform.Policies;
using Galrobex.Platform.PolicyModel;
using Galrobex.Platform.PolicyModel.DynamicPolicies;

namespace Galrobex.Platform.AgentsModel.Policies;

internal class OrganizationAgentPolicies {
  public OrganizationAgentPolicies(IResourceResolver resourceResolver) {
    this.UsernamePolicy = new UsernamePolicy(resourceResolver);
    this.ModelPublicIdPolicy = new ObjectPolicy(resourceResolver) {
      Requirement = ProvisionRequirement.Optional,
    };
  }
  public UsernamePolicy UsernamePolicy { get; }
  public ObjectPolicy ModelPublicIdPolicy { get; }
}
