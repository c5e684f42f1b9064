namespace Galrobex.ComponentModel;

/// <summary>
/// Provides access to a unique identifier of type T.
/// </summary>
/// <remarks>Implement this interface to expose a strongly-typed identifier for objects, enabling consistent
/// identification across different types. T can be any type, such as an integer, string, or custom identifier
/// type.</remarks>
/// <typeparam name="T">The type of the unique identifier.</typeparam>
public interface IIdProvider<out T>
{
    /// <summary>
    /// Gets the unique identifier for the entity.
    /// </summary>
    T Id { get; }
}
