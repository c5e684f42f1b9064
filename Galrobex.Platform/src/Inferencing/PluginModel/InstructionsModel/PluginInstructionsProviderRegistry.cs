/*
 * Maps a plugin type to a single instructions provider, with generic and Type-based lookups
 * reading the same dictionary.
 */
namespace Galrobex.Inferencing.PluginModel.InstructionsModel;

internal class PluginInstructionsProviderRegistry : IPluginInstructionsProviderRegistry
{
    private readonly Dictionary<Type, IPluginInstructionsProvider> providers = new();

    public void Register<T>(IPluginInstructionsProvider provider)
    {
        // Registering the same type again silently replaces the earlier provider.
        this.providers[typeof(T)] = provider;
    }

    public bool TryResolve<T>(out IPluginInstructionsProvider? provider) =>
        this.providers.TryGetValue(typeof(T), out provider);

    public bool TryResolve(Type type, out IPluginInstructionsProvider? provider) =>
        this.providers.TryGetValue(type, out provider);
}
