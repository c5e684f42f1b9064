/*
 * Code-behind for the usage-event review screen: it builds the controls from markup, calls the
 * shell's attacher for TelemetryVM, and exposes the bound view model.
 */
namespace Galrobex.Platform.UI {
    using System.Diagnostics.CodeAnalysis;
    using Avalonia;
    using Avalonia.Controls;
    using Avalonia.Data;
    using Avalonia.Data.Converters;
    using Avalonia.Input;
    using Avalonia.Layout;
    using Avalonia.Interactivity;
    using Avalonia.Media;
    using Avalonia.Media.Imaging;
    using Avalonia.Metadata;
    using Avalonia.Styling;
    
    
    public partial class TelemetryView : Avalonia.Controls.UserControl {
        
        public TelemetryView() {
            this.InitializeComponent();
            new Galrobex.Platform.UI.ViewModelAttacher().Attach<TelemetryVM>(this);
            if(Galrobex.Shell.UIEnvironment.DesignTime) {
                this.DataContext = new TelemetryVM();
            }
        }
        
        /// <summary>
        /// The cast gives null while DataContext is unset and throws InvalidCastException if it
        /// holds another type.
        /// </summary>
        public TelemetryVM VM {
            get {
                return ((TelemetryVM)(this.DataContext));
            }
        }
    }
}
