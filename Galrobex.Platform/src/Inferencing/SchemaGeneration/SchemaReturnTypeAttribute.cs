/*
 * Declares a method's schema return type explicitly; the constructor rejects a null type with
 * ArgumentNullException.
 */
namespace Galrobex.Inferencing.SchemaGeneration;

[AttributeUsage(AttributeTargets.Method)]
public sealed class SchemaReturnTypeAttribute : Attribute
{
    public Type ReturnType { get; }

    public SchemaReturnTypeAttribute(Type returnType)
    {
        ReturnType = returnType ?? throw new ArgumentNullException(nameof(returnType));
    }
}
