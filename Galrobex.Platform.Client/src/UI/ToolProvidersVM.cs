/*
 * View model for the tool-providers panel, following the editor's pattern. The shell calls
 * OnViewShown, which reaches Populate only when shownGate.IsOpen() returns true and not at design
 * time. Populate and the constructor have empty bodies, so nothing is loaded.
 */
using System.Collections;
using System.ComponentModel;
using Galrobex.Shell;
using Galrobex.Shell.ComponentModel;
using Galrobex.Shell.ComponentModel.Composition;
using Galrobex.Shell.UI;
using Galrobex.Threading;

namespace Galrobex.Platform.UI;

public class ToolProvidersVM : ValidatingVMBase, INotifyDataErrorInfo, IChildrenContainer, IInitializableViewModel
{
    private readonly ChildrenContainer childrenContainer = new();

    IEnumerable IChildrenContainer.Children => childrenContainer.Children;

    private readonly OneTimeGate shownGate = new();

    public ToolProvidersVM()
    {
    }

    void IInitializableViewModel.OnViewShown()
    {
        if (!shownGate.IsOpen())
        {
            return;
        }

        if (UIEnvironment.DesignTime)
        {
            return;
        }

        Populate();
    }

    private void Populate()
    {
    }
}
