/*
 * Supplies the string policy applied to API keys in HTTP model editing.
 */
using Galrobex.Platform.PolicyModel;

namespace Galrobex.Platform.UI.HttpModelEditing;

public interface IHttpModelPoliciesProvider
{
	IPolicy<string> GetApiKeyPolicy();
}
