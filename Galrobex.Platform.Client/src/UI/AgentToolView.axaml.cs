/*
 * Code-behind for the tool settings view: in the designer it builds a sample AgentToolVM from the
 * first design-time plugin message, and every attach to the visual tree notifies the view model.
 */
using Avalonia.Controls;
using Galrobex.Platform.PluginManagement.CollectionMessages;
using Galrobex.Shell;
using System.Linq;

namespace Galrobex.Platform.UI
{
    public partial class AgentToolView : UserControl
    {
        public AgentToolView()
        {
            InitializeComponent();
            if (UIEnvironment.DesignTime)
            {
                var pluginMessage = AgentToolsVM.DesignTime.GetPluginMessages().First();
                DataContext = new AgentToolVM { PluginVM = new PluginVM(new PluginMemento(pluginMessage)) };
            }
        }

        protected override void OnAttachedToVisualTree(Avalonia.VisualTreeAttachmentEventArgs e)
        {
            base.OnAttachedToVisualTree(e);
            VM?.OnViewShown();
        }

        /// <summary>
        /// A null DataContext casts to null here, so the attach handler skips the notification.
        /// </summary>
        public AgentToolVM VM => (AgentToolVM)DataContext;
    }
}
