/*
 * Code-behind that loads the activity details markup.
 */
using Avalonia.Controls;

namespace Galrobex.Platform.UI;

public partial class ActivityDetailsView : UserControl
{
    public ActivityDetailsView()
    {
        InitializeComponent();
    }
}
