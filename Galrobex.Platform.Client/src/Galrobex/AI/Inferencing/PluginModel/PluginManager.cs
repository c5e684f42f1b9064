/*
 * Keeps the list of plugins. The private collection changes only through AddPlugin, and Plugins
 * wraps that same collection read-only, so anyone observing Plugins sees each addition. AddPlugin
 * accepts null and duplicates without checking.
 */
using System.Collections.ObjectModel;
using Microsoft.Extensions.Logging;
using Galrobex.Platform.ComponentModel;

namespace Galrobex.AI.Inferencing.PluginModel
{
    /// <summary>
    /// Provides infrastructure and functionality necessary for workflows to work with external tools.
    /// </summary>
    public class PluginManager : ServiceBase
    {
        #region Construct

        public PluginManager()
        {
            Plugins = new(this.plugins);
        }

        #endregion

        #region Properties

        private readonly ObservableCollection<Plugin> plugins = new();

        public ReadOnlyObservableCollection<Plugin> Plugins { get; }

        #endregion

        #region Methods

        #region Plugins

        public void AddPlugin(Plugin plugin)
        {
            this.plugins.Add(plugin);
        }

        #endregion

        #endregion
    }
}
