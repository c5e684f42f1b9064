/*
 * Whether a value must be given, may be left out, or must not be given; Mandatory is another name
 * for Required.
 */
namespace Galrobex.Platform.PolicyModel.DynamicPolicies;

public enum ProvisionRequirement
{
    Required,
    Mandatory = Required,
    Optional,
    MustNotBeProvided,
}
