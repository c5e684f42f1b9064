/*
 * Builds the connection-details view, hooks up its ToolsetEditorVM via ViewModelAttacher, and
 * gives the designer a sample view model.
 */
using Avalonia.Controls;

using Galrobex.Shell;



namespace Galrobex.Platform.UI;

public partial class ToolsetEditor : UserControl
{
    /// <summary>
    /// Throws if DataContext holds another type; a null DataContext returns null despite the !
    /// operator.
    /// </summary>
    public ToolsetEditorVM VM => (ToolsetEditorVM)DataContext!;

    public ToolsetEditor()
    {
#pragma warning disable MVVMTK0045
        InitializeComponent();
#pragma warning restore MVVMTK0045

        new ViewModelAttacher().Attach<ToolsetEditorVM>(this);

        if (UIEnvironment.DesignTime)
        {
            DataContext = new ToolsetEditorVM()
            {
                ToolsetVM = ToolsetEditorVM.DesignTime.GetToolsetVMForDesignTime()
            };
        }
    }
}
