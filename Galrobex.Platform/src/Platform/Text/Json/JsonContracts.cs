/*
 * The JSON contracts: a serializer whose options carry the registered converters, the options
 * provider behind it, and factories that build an instance from raw JSON and a type name.
 */
using System.Text.Json;
using Calcium.InversionOfControl;

namespace Galrobex.Platform.Text.Json;

[DefaultType(typeof(PlatformJsonSerializer), Singleton = true)]
public interface IJsonSerializer
{
    T? Deserialize<T>(string json) where T : class;

    object? Deserialize(string json, Type type);

    string Serialize<T>(T item, bool enableUnsafeJsonEscaping = false);
}

public interface IJsonSerializationOptionsProvider
{
    JsonSerializerOptions GetSerializationOptions(bool enableUnsafeJsonEscaping);
}

public interface IJsonTypeFactory
{
}

public interface IJsonTypeFactory<out T> : IJsonTypeFactory
{
    T? CreateInstance(string json, string? typeName, JsonSerializerOptions options);
}
