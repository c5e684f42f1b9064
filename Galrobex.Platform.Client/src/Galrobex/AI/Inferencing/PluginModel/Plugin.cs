/*
 * Describes one plugin by name, description, default state and icon code. Every setter passes its
 * backing field by reference to the base class's Set, so all changes go through ObservableBase.
 * New plugins start Disabled with an empty icon code, while name and description start null.
 */
using Calcium.ComponentModel;

namespace Galrobex.AI.Inferencing.PluginModel
{
    public class Plugin : ObservableBase
    {
        #region Construct

        public Plugin() : base(true)
        {
        }

        #endregion

        #region Properties

        private string name;
        public string Name
        {
            get { return name; }
            set { Set(ref name, value); }
        }

        private string description;
        public string Description
        {
            get { return description; }
            set { Set(ref description, value); }
        }

        private PluginDefaultState defaultState = PluginDefaultState.Disabled;
        public PluginDefaultState DefaultState
        {
            get { return defaultState; }
            set { Set(ref defaultState, value); }
        }

        private string iconCode = string.Empty;
        public string IconCode
        {
            get { return iconCode; }
            set { Set(ref iconCode, value); }
        }

        #endregion
    }
}
