/*
 * Property-level settings read for schema generation: whether the property is required, its
 * description, an optional format string and a type to represent the incoming value as. All are
 * optional, so an attribute with nothing set means not required, and its description, format and
 * type are null.
 */
namespace Galrobex.Inferencing.SchemaGeneration;

/// <summary>
/// Not sealed, so subclasses such as SchemaStringPropertyAttribute add type-specific settings on
/// top of these.
/// </summary>
[AttributeUsage(AttributeTargets.Property)]
public class SchemaPropertyAttribute : Attribute
{
    /// <summary>
    ///     Gets or sets a value indicating whether this <see cref="SchemaPropertyAttribute" /> is required.
    /// </summary>
    /// <value>
    ///     <c>true</c> if required; otherwise, <c>false</c>.
    /// </value>
    public bool Required { get; set; }

    /// <summary>
    ///     Gets or sets the description.
    /// </summary>
    /// <value>
    ///     The description.
    /// </value>
    public string? Description { get; set; }

    /// <summary>
    ///     Gets or sets the format. <br />
    ///     Examples:
    ///     <list type="table">
    ///         <item>
    ///             <term>date</term>
    ///             <description>A date, RFC3339 full-date</description>
    ///         </item>
    ///         <item>
    ///             <term>date-time</term>
    ///             <description>A timestamp, RFC3339 date-time</description>
    ///         </item>
    ///         <item>
    ///             <term>number</term>
    ///             <description>A double precision floating point number</description>
    ///         </item>
    ///     </list>
    /// </summary>
    /// <value>
    ///     The format.
    /// </value>
    public string? Format { get; set; }

    /// <summary>
    ///     Specifies how the value coming in should be represented. <br />
    ///     The given type must be one that Calcium <see cref="Calcium.InteropServices.Convert.ValueAsType"/> is able to convert.
    /// </summary>
    public Type? RepresentAs { get; set; }
}
