/*
 * Exposes a provider option's identity, kind and localized display name, plus flags for whether it
 * is encrypted or read-only.
 */
using Galrobex.Platform.Inferencing.CompletionModel;

namespace Galrobex.Platform.UI;

public interface IProviderOptionViewModel : IProviderOptionItem
{
	Guid OptionPublicId { get; }

	bool Encrypted { get; }

	ProviderOptionTypeId ProviderOptionTypeId { get; }

	string OptionNameLocalized { get; }

	bool ReadOnly { get; }
}
