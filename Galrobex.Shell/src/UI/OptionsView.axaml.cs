/*
 * Resolves the options view model from the dependency container when constructed, then asks it to
 * begin loading the first time the control joins a logical tree.
 */
using Calcium;
using Material.Icons;
using System;
using Avalonia.Controls;
using Avalonia.Markup.Xaml;

using Calcium.UserOptionsModel;

using CO = System.Collections.ObjectModel.ObservableCollection<Calcium.UserOptionsModel.IUserOption>;

namespace Galrobex.Shell.UI
{
	public partial class OptionsView : UserControl
	{
		private bool loaded;

		public OptionsView()
		{
			InitializeComponent();

			DataContext = Dependency.Resolve<IOptionsVM>();
		}

		public IOptionsVM ViewModel { get => (IOptionsVM)DataContext; }

		protected override void OnAttachedToLogicalTree(Avalonia.LogicalTree.LogicalTreeAttachmentEventArgs e)
		{
			base.OnAttachedToLogicalTree(e);

			// The control can be attached again after being removed, so this flag keeps BeginLoad
			// to a single call.
			if (loaded) return;
			loaded = true;

			(ViewModel ?? throw new InvalidOperationException("ViewModel is null.")).BeginLoad();
		}
	}
}
