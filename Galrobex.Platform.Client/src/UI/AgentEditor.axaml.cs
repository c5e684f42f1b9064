/*
 * Code-behind for the agent form: it loads the markup, attaches an AgentEditorVM, and in the
 * designer fills in a sample view model with the first design-time agent.
 */
using Avalonia.Controls;
using Galrobex.Platform.SpaceModel;
using Galrobex.Shell;

namespace Galrobex.Platform.UI;

public partial class AgentEditor : UserControl
{
    public AgentEditor()
    {
        InitializeComponent();

        new ViewModelAttacher().Attach<AgentEditorVM>(this);

        if (UIEnvironment.DesignTime)
        {
            AgentEditorVM vm = new AgentEditorVM(new SpaceIdentifier() { PublicId = Guid.NewGuid() })
            { AgentVM = AgentsVM.DesignTimePopulation.GetAgentVMs().First() };
            DataContext = vm;
        }
    }

    /// <summary>
    /// A DataContext holding another type throws InvalidCastException; a null DataContext returns
    /// null despite the "!".
    /// </summary>
    public AgentEditorVM VM => (AgentEditorVM)DataContext!;
}
