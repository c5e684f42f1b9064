/*
 * Forwards option requests to whatever IJsonSerializer the dependency container resolves, which
 * must also implement IJsonSerializationOptionsProvider or the cast throws.
 */
using System.Text.Json;
using Calcium;

namespace Galrobex.Platform.Text.Json;

internal class JsonSerializationOptionsProvider : IJsonSerializationOptionsProvider
{
    public JsonSerializerOptions GetSerializationOptions(bool enableUnsafeJsonEscaping)
    {
        return ((IJsonSerializationOptionsProvider) Dependency.Resolve<IJsonSerializer>()).GetSerializationOptions(enableUnsafeJsonEscaping);
    }
}
