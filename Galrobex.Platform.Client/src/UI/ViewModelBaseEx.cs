/*
 * Gives the platform a ViewModelBase subtype with a public parameterless constructor and no added
 * members.
 */
using Calcium.UIModel;
using Microsoft.Extensions.Logging;

namespace Galrobex.Platform.UI
{
    public class ViewModelBaseEx : ViewModelBase
    {
        public ViewModelBaseEx() { }
    }
}
