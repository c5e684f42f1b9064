/*
 * Loads the organization agent editor markup and attaches an OrganizationAgentEditorVM. At design
 * time it replaces the DataContext with a sample view model for preview.
 */
using Avalonia;
using Avalonia.Controls;
using Galrobex.Platform.AgentsModel;
using Galrobex.Platform.SpaceModel;
using Galrobex.Shell;
using System;
using System.Linq;

namespace Galrobex.Platform.UI;

public partial class OrganizationAgentEditor : UserControl
{
	public OrganizationAgentEditor()
	{
		this.InitializeComponent();
		new ViewModelAttacher().Attach<OrganizationAgentEditorVM>(this);
		if (UIEnvironment.DesignTime)
		{
			OrganizationAgentEditorVM vm = new OrganizationAgentEditorVM(spaceIdentifier: new SpaceIdentifier() { PublicId = Guid.NewGuid() })
			{ AgentVM = AgentsVM.DesignTimePopulation.GetOrganizationAgentVMs().First() };
			this.DataContext = vm;
		}
	}

	/// <summary>
	/// A direct cast, so any other DataContext type throws and an unset one gives null.
	/// </summary>
	public OrganizationAgentEditorVM VM => (OrganizationAgentEditorVM)this.DataContext;
}
