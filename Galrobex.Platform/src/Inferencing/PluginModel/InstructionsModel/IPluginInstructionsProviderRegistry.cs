/*
 * Maps types to plugin instruction providers; the default registration is a singleton, so
 * providers added through Register stay visible to later TryResolve calls.
 */
using Calcium.InversionOfControl;
using System;

namespace Galrobex.Inferencing.PluginModel.InstructionsModel
{
    [DefaultType(typeof(PluginInstructionsProviderRegistry),Singleton = true)]
    public interface IPluginInstructionsProviderRegistry
    {
        void Register<T>(IPluginInstructionsProvider provider);

        bool TryResolve<T>(out IPluginInstructionsProvider provider);

        bool TryResolve(Type type, out IPluginInstructionsProvider provider);
    }
}
