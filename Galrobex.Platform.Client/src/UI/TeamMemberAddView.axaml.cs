/*
 * Hosts TeamMemberAddVM and tells it when the control enters the visual tree, which starts its
 * one-time population.
 */
using Avalonia;
using Avalonia.Controls;
using Galrobex.Shell;
using System;
using System.Diagnostics.CodeAnalysis;
using System.Runtime;

namespace Galrobex.Platform.UI
{
	public partial class TeamMemberAddView : UserControl
	{
		public TeamMemberAddView()
		{
			InitializeComponent();

			if (UIEnvironment.DesignTime)
			{
				// Design-time data context with a random space id.
				DataContext = new TeamMemberAddVM()
				{
					SpacePublicId = Guid.NewGuid(),
				};
			}
		}

		protected override void OnAttachedToVisualTree(VisualTreeAttachmentEventArgs e)
		{
			base.OnAttachedToVisualTree(e);
			// Does nothing if DataContext is unset; the VM cast throws if DataContext holds
			// another type.
			VM?.OnViewShown();
		}

		public TeamMemberAddVM VM => (TeamMemberAddVM)DataContext;
	}
}
