/*
 * Hook a view model receives when its view has been shown.
 */
namespace Galrobex.Platform.UI;

public interface IInitializableViewModel
{
	void OnViewShown();
}
