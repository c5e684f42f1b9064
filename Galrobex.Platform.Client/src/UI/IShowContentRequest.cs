/*
 * Request to show content: a view model kind id, a view model factory, and a lookup within a
 * children container.
 */
using Galrobex.Shell.ComponentModel;
using Galrobex.Shell.UI;

namespace Galrobex.Platform.UI;

public interface IShowContentRequest
{
	Guid ViewModelKindId { get; init; }

	Func<IShellViewModel> CreateViewModel { get; }

	object? FindType(IChildrenContainer container);
}
