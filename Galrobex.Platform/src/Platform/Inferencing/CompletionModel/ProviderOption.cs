/*
 * Holds the identity and rules shared by provider options: public id, name, value type, presence,
 * encryption flag, and a validation policy kept both as source text and as a delegate.
 */
using System;

namespace Galrobex.Platform.Inferencing.CompletionModel;


public class ProviderOption : IOptionItem
{
	public ProviderOption(Guid publicId, string optionName, ProviderOptionTypeId providerOptionTypeId)
	{
		// Unlike UrlOptionPublicId in the derived options, PublicId is not checked here, so
		// Guid.Empty is accepted.
		PublicId = publicId;
		OptionName = AssertArgT4.IsNotNullOrWhiteSpace(optionName, nameof(optionName));
		ProviderOptionTypeId = providerOptionTypeId;
	}

	public Guid PublicId { get; set; }
	public string OptionName { get; set; }
	public required string OptionNameLocalized { get; init; }
	public string? Description { get; set; }

	public ProviderOptionTypeId ProviderOptionTypeId { get; set; }
	public OptionPresence Presence { get; set; }
	public bool Encrypted { get; set; }

	public string? PolicyExpression { get; set; }
	public Func<object?, object?>? GetPolicyFunc { get; set; }
}
