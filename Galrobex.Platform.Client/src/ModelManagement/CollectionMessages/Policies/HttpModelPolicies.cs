/*
 * Validation rules for an HTTP model's base URL and API key, both built on the same resource
 * resolver.
 */
namespace Galrobex.Platform.ModelManagement.CollectionMessages.Policies;

using Galrobex.Platform.Localizability;
using Galrobex.Platform.PolicyModel.DynamicPolicies;
using Galrobex.Platform.Text;

public class HttpModelPolicies
{
    public HttpModelPolicies
    (
        IResourceResolver resourceResolver
    )
    {
        this.BaseUrlPolicy
            = new UrlPolicy(resourceResolver);

        // By these settings the key may be null or empty, is limited to 128 characters, and has no
        // pattern attached.
        this.ApiKeyPolicy
            = new TextPolicy(resourceResolver)
            {
                LengthMin = 0,
                LengthMax = 128,
                NullAllowed = true
            };
    }

    public UrlPolicy BaseUrlPolicy { get; }

    public TextPolicy ApiKeyPolicy { get; }
}
