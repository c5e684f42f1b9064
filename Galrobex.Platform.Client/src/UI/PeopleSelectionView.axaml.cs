/*
 * Code-behind for the people-search step of adding a team member; it only builds the markup
 * controls, since the view model is supplied by its parent and needs no start-up call.
 */
using Avalonia.Controls;

namespace Galrobex.Platform.UI;

public partial class PeopleSelectionView : UserControl
{
    public PeopleSelectionView()
    {
        InitializeComponent();
    }
}
