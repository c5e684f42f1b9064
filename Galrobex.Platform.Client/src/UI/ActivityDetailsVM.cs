/*
 * View model for the activity details panel; its title comes from a localized resource string.
 */
using System.Diagnostics.CodeAnalysis;
using Galrobex.Platform.Localizability;
using Galrobex.Platform.UI;

namespace Galrobex.Platform.UI;

public class ActivityDetailsVM : VMBase
{
    [SetsRequiredMembers]
    public ActivityDetailsVM()
    :base(() => ClientResources.Workflow_ActivityDetailsView_Title)
    {
    }
}
