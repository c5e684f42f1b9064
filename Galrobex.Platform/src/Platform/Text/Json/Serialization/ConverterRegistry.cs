/*
 * Keeps one JsonConverter per target type in a static dictionary shared by the whole process.
 */
using System.Text.Json.Serialization;

namespace Galrobex.Platform.Text.Json.Serialization;

public static class ConverterRegistry
{
    private static readonly Dictionary<Type, JsonConverter> converters = new Dictionary<Type, JsonConverter>();

    public static void RegisterConverter<T>(JsonConverter converter) where T : class
    {
        // Registering again for the same type replaces the earlier converter.
        converters[typeof(T)] = converter;
    }
	
    public static void RegisterConverter(Type targetType, JsonConverter converter)
    {
        converters[targetType] = converter;
    }

    public static JsonConverter GetConverter<T>() where T : class
    {
        if (converters.TryGetValue(typeof(T), out var converter))
        {
            return converter;
        }

        // A missing registration throws rather than returning null.
        throw new InvalidOperationException($"No converter registered for type {typeof(T).FullName}");
    }

    public static IList<JsonConverter> GetConverters()
    {
        // Returns a new list, so later registrations don't change a list already handed out.
        return converters.Values.ToList();
    }
}
