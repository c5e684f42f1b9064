/*
 * Adds a Pattern string to the base property settings for string properties; it is sealed, so it
 * cannot be extended further.
 */
namespace Galrobex.Inferencing.SchemaGeneration;

[AttributeUsage(AttributeTargets.Property)]
public sealed class SchemaStringPropertyAttribute : SchemaPropertyAttribute
{
    /// <summary>
    ///     Gets or sets the pattern.
    /// </summary>
    /// <value>
    ///     The pattern.
    /// </value>
    public string? Pattern { get; set; }
}
