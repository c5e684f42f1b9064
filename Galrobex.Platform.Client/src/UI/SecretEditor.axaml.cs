/*
 * Code-behind for the secret editor view; at design time it gets a view model with a random space
 * identifier.
 */
using Avalonia.Controls;
using Material.Icons.Avalonia;
using Galrobex.Platform.SpaceModel;
using Galrobex.Shell;

namespace Galrobex.Platform.UI;

public partial class SecretEditor : UserControl
{
    public SecretEditor()
    {
        this.InitializeComponent();
        if (UIEnvironment.DesignTime)
        {
            this.DataContext = new SecretEditorVM(new SpaceIdentifier { PublicId = Guid.NewGuid() });
        }
    }
}
