/*
 * Marks a method for schema generation and can override the function name and give a description.
 * Both values stay null when omitted, and the name then falls back as described on Name.
 */
using System.Reflection;

namespace Galrobex.Inferencing.SchemaGeneration;

[AttributeUsage(AttributeTargets.Method)]
public sealed class SchemaMethodAttribute : Attribute
{
    /// <summary>
    ///     Gets or sets the name of the function. <br />
    ///     If not specified, <c><see cref="MethodInfo.Name"/>.ToPascalCase()</c> will be used.
    /// </summary>
    /// <value>
    ///     The name of the function.
    /// </value>
    public string? Name { get; set; }

    /// <summary>
    ///     Gets or sets the description.
    /// </summary>
    /// <value>
    ///     The description.
    /// </value>
    public string? Description { get; set; }
}
