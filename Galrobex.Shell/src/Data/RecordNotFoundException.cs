/*
 * Exception carrying the type and id of a lookup that found no record, with both also formatted
 * into the message, such as "Record of type Order with ID 5, was not found."
 */
namespace Galrobex.Shell.Data;

/// <summary>
/// An exception indicating that a record was not found.
/// </summary>
public class RecordNotFoundException : Exception
{
    /// <summary>
    /// Create a new record not found exception.
    /// </summary>
    /// <param name="type">The record type.</param>
    /// <param name="id">The record Id.</param>
    public RecordNotFoundException(Type type, object id) : base($"Record of type {type} with ID {id}, was not found.")
    {
        this.Type = type;
        this.Id = id;
    }

    /// <summary>
    /// Gets the record type.
    /// </summary>
    public Type Type { get; }

    /// <summary>
    /// Gets the record id.
    /// </summary>
    public object Id { get; }
}
