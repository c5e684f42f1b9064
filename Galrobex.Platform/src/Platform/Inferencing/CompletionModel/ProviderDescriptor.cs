/*
 * Holds a provider's identity, localized name, option list and per-API-format descriptors. A null
 * options argument keeps the default empty list, so Options is not null after construction.
 */
namespace Galrobex.Platform.Inferencing.CompletionModel;


public class ProviderDescriptor
{
	public ProviderDescriptor(EndpointProviderId endpointProviderId, IList<IOptionItem>? options = null)
	{
		EndpointProviderId = endpointProviderId;
		if (options is not null)
			Options = options;
	}

	public EndpointProviderId EndpointProviderId { get; set; }
	public required string NameLocalized { get; init; }

	public IList<IOptionItem> Options { get; set; } = [];
	public Dictionary<ApiFormatId, ApiDescriptor> ApiDescriptors { get; set; } = [];
}
