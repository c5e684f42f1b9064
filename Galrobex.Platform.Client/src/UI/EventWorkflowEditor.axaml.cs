using Avalonia.Controls;
using Avalonia.Markup.Xaml;

using Galrobex.Shell;

using System.CodeDom.Compiler;
using System.Diagnostics.CodeAnalysis;

namespace Galrobex.Platform.UI;

/// <summary>
/// Interaction logic for the <see cref="EventWorkflowEditor"/>.
/// </summary>
public partial class EventWorkflowEditor : UserControl
{
    /// <summary>
    /// Initializes a new <see cref="EventWorkflowEditor"/>.
    /// </summary>
    public EventWorkflowEditor()
    {
        InitializeComponent();

        new ViewModelAttacher().Attach<EventWorkflowEditorVM>(this);

        if (UIEnvironment.DesignTime)
        {
            DataContext = new EventWorkflowEditorVM
            {
                EventWorkflowVM = EventWorkflowEditorVM.DesignTime.GetEventWorkflow(),
            };
        }
    }
    /// <summary>
    /// The <see cref="EventWorkflowEditor"/>'s <see cref="EventWorkflowEditorVM"/>.
    /// </summary>
    public EventWorkflowEditorVM VM => (EventWorkflowEditorVM)DataContext!;

}
