/*
 * A row object that the shell database saves: its integer key, and whether it already has a row,
 * which decides between update and insert. ChildrenAttribute marks a collection property whose
 * items are loaded from a child table that holds this row's key.
 */
namespace Lanrabex.Data;

public interface IDatabaseObject
{
    int DatabaseId { get; }

    bool ExistsInDatabase { get; }
}

[AttributeUsage(AttributeTargets.Property)]
public sealed class ChildrenAttribute : Attribute
{
    /// <summary>The type of the child rows; when null, the property's first generic argument.</summary>
    public Type? ChildType { get; set; }
}
