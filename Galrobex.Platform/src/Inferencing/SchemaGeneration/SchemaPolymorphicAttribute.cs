/*
 * Lists the types a property may hold; using the attribute with no arguments stores an empty
 * array, not null.
 */
namespace Galrobex.Inferencing.SchemaGeneration;

[AttributeUsage(AttributeTargets.Property)]
public class SchemaPolymorphicAttribute : Attribute
{
    public Type[]? Types { get; set; }

    public SchemaPolymorphicAttribute(params Type[]? types)
    {
        Types = types;
    }
}
