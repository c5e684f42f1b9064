/*
 * Holds the child shell view models shown under the product engineer view.
 */
using Calcium;
using Calcium.Collections;
using Calcium.UIModel;
using Calcium.UIModel.Input;
using Galrobex.Platform.Inferencing;
using Galrobex.Shell.Commanding;
using Galrobex.Shell.UI;
using System.Collections.ObjectModel;

namespace Galrobex.Platform.UI;

public partial class ProductEngineerVM
{
    ObservableCollection<ShellViewModelBase>? _children;

    public ObservableCollection<ShellViewModelBase>? Children
    {
        get => _children;
        set
        {
            // ObservableCollection uses reference equality, so only a different collection
            // instance raises Children. Item edits raise the collection's own events.
            if (!Equals(_children, value))
            {
                _children = value;
                RaisePropertyChanged(nameof(Children));
            }
        }
    }
}
