/*
 * Marks a class or interface so its schema is defined once in a shared root section and referred
 * to by $ref instead of being inlined at each use. Inherited = false means derived types must
 * carry the attribute themselves to get the same treatment.
 */
namespace Galrobex.Inferencing.SchemaGeneration;

/// <summary>
///     Instructs the <see cref="Text.Json.JsonSchemaGenerator"/> to generate a type that <strong>IS NOT</strong> inline (defining the full type inline) but is instead defined in the root, and it is referenced through a $ref (reference) element (<c>Schema</c> object).
/// </summary>
/// <remarks>
///     <para>
///         JSON references ($ref) allow you to create reusable schema components, making your schema more modular and easier to maintain. A schema element with a $ref syntax is essentially a pointer to another part of the schema document, where the actual definition resides.
///     </para>
///     Instead of duplicating the same structure multiple times, you can define it once under a components/schemas section and then reference it. <br />
///     <h2>Benefits of Using $ref in JSON Schema</h2>
///     <ul>
///         <li>Reusability: You can define an object schema once and reuse it across different parts of your API, reducing redundancy and making your schema easier to update.</li>
///         <li>Modularity: Breaking down your schema into smaller, manageable pieces can make large schemas easier to read and maintain.</li>
///         <li>Clarity: References can make the structure of your API more explicit by clearly indicating where shared schemas are defined and used.</li>
///     </ul>
/// </remarks>
[AttributeUsage(AttributeTargets.Class | AttributeTargets.Interface, Inherited = false)]
public sealed class GenerateSchemaAttribute : Attribute
{
    /// <summary>
    /// Optional name for the root definition, set in the attribute usage as Name = ...; it stays
    /// null when omitted.
    /// </summary>
    public string? Name { get; set; }
}
