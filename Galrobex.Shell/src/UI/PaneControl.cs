/*
 * Declares a pane view model holding the shell view model to show, and a pane control whose Header
 * styled property drives the header row of its template.
 */
using Avalonia.Controls;
using Calcium.ComponentModel;

namespace Galrobex.Shell.UI
{
    public class PaneVM : ObservableBase
    {
        private ShellViewModelBase content;
        public ShellViewModelBase Content
        {
            get => this.content;
            set => this.Set(ref this.content, value);
        }

        public PaneVM()
            : base(true)
        {
        }
    }

	[System.Reflection.Obfuscation(Exclude = true, Feature = "renaming", ApplyToMembers = true)]
    public partial class PaneControl : UserControl
    {
        /// <summary>
        /// Registered as a styled property so the template can bind it; the markup hides the header
        /// border while Header is null.
        /// </summary>
        public static readonly Avalonia.StyledProperty<object> HeaderProperty =
            Avalonia.AvaloniaProperty.Register<PaneControl, object>(
                nameof(Header));

        public object Header
        {
            get => this.GetValue(HeaderProperty);
            set => this.SetValue(HeaderProperty, value);
        }

		public PaneControl()
		{
			// Loads the markup, whose style gives the control a header row above a content row.
			this.InitializeComponent();
        }
    }
}
