/*
 * Code-behind for the operation editor: builds the markup layout, then has ViewModelAttacher
 * attach an OperationEditorVM, and exposes the DataContext as that view model.
 */
using System.CodeDom.Compiler;
using System.Diagnostics.CodeAnalysis;
using Avalonia;
using Avalonia.Automation;
using Avalonia.Automation.Peers;
using Avalonia.Controls;
using Avalonia.Controls.Automation.Peers;
using Avalonia.Controls.Presenters;
using Avalonia.Controls.Primitives;
using Galrobex.Platform.Localizability;
using Galrobex.Shell;
using Galrobex.Shell.UI;

namespace Galrobex.Platform.UI;

public partial class OperationEditor : UserControl
{
    public OperationEditor()
    {
        InitializeComponent();
        new ViewModelAttacher().Attach<OperationEditorVM>(this);
        // Only at design time, a view model with a fresh random space id replaces the DataContext.
        if (UIEnvironment.DesignTime) DataContext = new OperationEditorVM(new SpaceModel.SpaceIdentifier { PublicId = System.Guid.NewGuid() });
    }

    /// <summary>
    /// Yields null when DataContext is null and throws InvalidCastException when it holds another
    /// type.
    /// </summary>
    public OperationEditorVM VM => (OperationEditorVM)DataContext;
}
