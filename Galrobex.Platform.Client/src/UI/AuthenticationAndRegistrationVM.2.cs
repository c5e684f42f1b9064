/*
 * Hosts the sign-in and registration views, exposing a read-only Toolbar and the ActiveViewModel
 * the view shows.
 */
using Calcium;
using Calcium.UIModel;
using Calcium.UIModel.Input;
using Galrobex.Shell.Commanding;
using Galrobex.Shell.Commanding.ToolbarModel;
using Galrobex.Shell.UI;

namespace Galrobex.Platform.UI;

public partial class AuthenticationAndRegistrationVM
{
    ToolbarVM? _toolbar;
    IViewModel? _activeViewModel;

    public ToolbarVM? Toolbar
    {
        get => _toolbar;
    }

    public IViewModel? ActiveViewModel
    {
        get => _activeViewModel;
        set
        {
            // This is a reference comparison, so switching to another instance always raises, even
            // one that Equals would match. Reassigning the same instance does nothing.
            if (!ReferenceEquals(_activeViewModel, value))
            {
                _activeViewModel = value;
                RaisePropertyChanged(nameof(ActiveViewModel));
            }
        }
    }
}
