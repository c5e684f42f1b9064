/*
 * Converts an object to T by a plain type test. Null maps to default(T), a value that is a T is
 * returned as such, and anything else fails. CoerceOrThrow turns that failure into an
 * InvalidOperationException naming both types.
 */
namespace Galrobex.Platform.PolicyModel;

public static class PolicyValueCoercer
{
    public static T CoerceOrThrow<T>(object value)
    {
        if (TryCoerce(value, out T? coerced))
        {
            return coerced!;
        }
        
        throw new InvalidOperationException($"Value type {value?.GetType().Name ?? "null"} cannot be coerced to {typeof(T).Name}.");
    }

    public static bool TryCoerce<T>(object? value, out T? result)
    {
        // Null counts as success, so for a value type T it yields its default, such as 0 for int.
        if (value == null)
        {
            result = default;
            return true;
        }
        if (value is T t)
        {
            result = t;
            return true;
        }

        result = default;
        return false;
    }
}
