/*
 * Turns a System.Text.Json object into nested plain .NET values by recursing through
 * ConvertElement: objects become string-keyed dictionaries, arrays become lists, and scalars
 * become string, long, double, bool or null.
 */
using System.Text.Json;

namespace Galrobex.Platform.Text.Json;

public class JsonElementToDictionaryConverter
{
    public static Dictionary<string, object?> ToDictionary(JsonElement element)
    {
        // Only an object root is allowed, which is what lets the result be cast to a dictionary
        // below.
        if (element.ValueKind != JsonValueKind.Object)
            throw new ArgumentException("Root element must be an object.");

        return (Dictionary<string, object?>) ConvertElement(element);
    }

    private static object? ConvertElement(JsonElement element)
    {
        switch (element.ValueKind)
        {
            case JsonValueKind.Object:
                var dict = new Dictionary<string, object?>();
                foreach (var property in element.EnumerateObject())
                {
                    // Assigning by indexer means a repeated property name keeps its last value
                    // instead of throwing.
                    dict[property.Name] = ConvertElement(property.Value);
                }
                return dict;
            case JsonValueKind.Array:
                var list = new List<object?>();
                foreach (var item in element.EnumerateArray())
                {
                    list.Add(ConvertElement(item));
                }
                return list;
            case JsonValueKind.String:
                return element.GetString();
            case JsonValueKind.Number:
                // Integers that fit in 64 bits stay exact as long; others such as 1.5 or 1e30
                // become double.
                if (element.TryGetInt64(out var l))
                    return l;
                return element.GetDouble();
            case JsonValueKind.True:
                return true;
            case JsonValueKind.False:
                return false;
            case JsonValueKind.Null:
                return null;
            // Undefined, the only remaining value kind, also maps to null.
            default:
                return null;
        }
    }
}
