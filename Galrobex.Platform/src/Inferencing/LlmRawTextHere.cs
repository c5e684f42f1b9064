namespace Galrobex.Inferencing;

/// <summary>
///     Instructs the <see cref="SchemaGeneration.SchemaGenerator"/> to create a yaml-like "here document" (https://yaml.org/spec/1.2.2/#691-block-scalar-styles) for the property, rather than expecting it to be JSON escaped. <br />
///     This results in the string be passed without any escaping, as-is. <br />
///     <b>CAUTION: this can only be used for string values (it makes no sense for any other type anyway, so this should be reserved to string values only).</b>
/// </summary>
[AttributeUsage(AttributeTargets.All)]
public class LlmRawTextHere : Attribute;
