/*
 * Object model for an OpenAPI 3.0 document that describes functions as POST operations, shared
 * between JSON and YAML output. YAML key names come from YamlMember aliases, and the root also
 * sets JsonPropertyOrder so both formats keep openapi, info, paths and components in that order.
 * Members initialized with null! must be filled in before serialization. OmitNull and
 * OmitEmptyCollections settings, and SkipEmptyObjectGraphVisitor when it is registered, keep unset
 * parts out of YAML. Descriptions and summaries use literal scalar style, so multi-line text is
 * written as block text with its line breaks intact.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Text.Json.Serialization;

using YamlDotNet.Core;
using YamlDotNet.Serialization;
using YamlDotNet.Serialization.ObjectGraphVisitors;

namespace Galrobex.Inferencing.SchemaGeneration.OpenApi;

public class OpenApiDocument
{
    /// <summary>
    /// JsonPropertyOrder and YamlMember Order both fix this key first; Openapi defaults to 3.0.0
    /// when not set.
    /// </summary>
    [System.Text.Json.Serialization.JsonPropertyOrder(0)]
    [YamlMember(Alias = "openapi", Order = 0)]
    public string Openapi { get; set; } = "3.0.0";

    /// <summary>
    /// The null! default only silences nullability warnings; Info must be assigned before the
    /// document is serialized.
    /// </summary>
    [System.Text.Json.Serialization.JsonPropertyOrder(1)]
    [YamlMember(Alias = "info", Order = 1)]
    public Info Info { get; set; } = null!;

    /// <summary>
    /// Keyed by path string, with each entry holding a single POST operation.
    /// </summary>
    [System.Text.Json.Serialization.JsonPropertyOrder(2)]
    [YamlMember(Alias = "paths", Order = 2)]
    public Dictionary<string, PathItem> Paths { get; set; } = new();

    /// <summary>
    /// OmitNull matters only if Components is set to null, since it starts as an empty instance.
    /// </summary>
    [System.Text.Json.Serialization.JsonPropertyOrder(3)]
    [YamlMember(Alias = "components", Order = 3, DefaultValuesHandling = DefaultValuesHandling.OmitNull)]
    public Components Components { get; set; } = new();
}

public class Info
{
    [YamlMember(Alias = "title")]
    public string Title { get; set; } = null!;

    [YamlMember(Alias = "version")]
    public string Version { get; set; } = null!;
}

/// <summary>
/// Only a post operation is modeled, so each path maps to exactly one POST.
/// </summary>
public class PathItem
{
    [YamlMember(Alias = "post")]
    public Operation Post { get; set; } = null!;
}

public class Operation
{
    /// <summary>
    /// Literal style writes the summary as a YAML block scalar, keeping its line breaks as written.
    /// </summary>
    [YamlMember(Alias = "summary", ScalarStyle = ScalarStyle.Literal)]
    public string? Summary { get; set; }

    /// <summary>
    ///     <c>RequestBody</c> is not strictly part of the OpenAPI v3 schema, since we're using the <c>Operation</c> class that is shared between YAML and JSON, we want the serializer to skip this property when it's null for YAML (since OpenAI won't accept a null value in that place).
    /// </summary>
    [YamlMember(Alias = "requestBody", DefaultValuesHandling = DefaultValuesHandling.OmitNull)]
    public RequestBody RequestBody { get; set; } = null!;

    /// <summary>
    /// Keyed by response code string; values are typed as object so they can hold either
    /// ResponseBase subclass.
    /// </summary>
    [YamlMember(Alias = "responses")]
    public Dictionary<string, object> Responses { get; set; } = null!;
}

/// <summary>
/// Required defaults to true, so a body is marked required unless the builder sets it to false.
/// </summary>
public class RequestBody
{
    /// <summary>
    ///     Description of the request body.
    /// </summary>
    [YamlMember(Alias = "description", ScalarStyle = ScalarStyle.Literal)]
    public string? Description { get; set; }

    /// <summary>
    ///     Map of media types that may be accepted as the body is modeled. <br />
    ///     The key to this map can be application/json, text/plain, or anything else, depending on what the function could support.<br />
    ///     The value to the key is the <see cref="MediaType"/> object.
    /// </summary>
    [YamlMember(Alias = "content")]
    public Dictionary<string, MediaType> Content { get; set; } = null!;

    /// <summary>
    ///     Gets or sets a value indicating whether:
    ///     <list type="bullet">
    ///         <item>the body is required, or</item>
    ///         <item>the always body is always required (even if the target body accepts no arguments)</item>
    ///     </list>
    /// </summary>
    /// <value>
    ///     <c>true</c> if required; otherwise, <c>false</c>.
    /// </value>
    [YamlMember(Alias = "required")]
    public bool Required { get; set; } = true;
}

/// <summary>
/// Wraps the schema for one entry of a content map, keyed by media type in the owning dictionary.
/// </summary>
public class MediaType
{
    [YamlMember(Alias = "schema")]
    public OpenApiSchema Schema { get; set; } = null!;
}

/// <summary>
/// Common base that lets a response be either a $ref pointer or an inline definition.
/// </summary>
public abstract class ResponseBase;

public class ReferenceResponse : ResponseBase
{
    /// <summary>
    /// Written under the key $ref, which makes the response a pointer to a definition elsewhere in
    /// the document.
    /// </summary>
    [YamlMember(Alias = "$ref")]
    public string Reference { get; set; } = null!;
}

public class InlineResponse : ResponseBase
{
    [YamlMember(Alias = "description", ScalarStyle = ScalarStyle.Literal)]
    public string Description { get; set; } = null!;

    [YamlMember(Alias = "content")]
    public Dictionary<string, MediaType> Content { get; set; } = null!;
}

/// <summary>
/// Can describe a type inline through Type, Properties, Required and Items, point elsewhere through
/// Reference, or list alternatives through OneOf with a Discriminator. Optional parts left unset
/// are omitted from YAML.
/// </summary>
public class OpenApiSchema
{
    [YamlMember(Alias = "type")]
    public string Type { get; set; } = null!;

    [YamlMember(Alias = "properties", DefaultValuesHandling = DefaultValuesHandling.OmitNull | DefaultValuesHandling.OmitEmptyCollections)]
    public Dictionary<string, OpenApiSchema>? Properties { get; set; }

    [YamlMember(Alias = "required", DefaultValuesHandling = DefaultValuesHandling.OmitNull | DefaultValuesHandling.OmitEmptyCollections)]
    public List<string>? Required { get; set; }

    [YamlMember(Alias = "items", DefaultValuesHandling = DefaultValuesHandling.OmitNull | DefaultValuesHandling.OmitEmptyCollections)]
    public List<OpenApiSchema>? Items { get; set; }

    [YamlMember(Alias = "description", DefaultValuesHandling = DefaultValuesHandling.OmitNull | DefaultValuesHandling.OmitEmptyCollections, ScalarStyle = ScalarStyle.Literal)]
    public string? Description { get; set; }

    /// <summary>
    ///     Gets or sets the pattern.
    /// </summary>
    /// <value>
    ///     The pattern.
    /// </value>
    [YamlMember(Alias = "pattern", DefaultValuesHandling = DefaultValuesHandling.OmitNull, ScalarStyle = ScalarStyle.DoubleQuoted)]
    public string? Pattern { get; set; }

    [YamlMember(Alias = "format", DefaultValuesHandling = DefaultValuesHandling.OmitNull)]
    public string? Format { get; set; }

    [YamlMember(Alias = "$ref", DefaultValuesHandling = DefaultValuesHandling.OmitNull)]
    public string? Reference { get; set; }

    [YamlMember(Alias = "discriminator", DefaultValuesHandling = DefaultValuesHandling.OmitNull)]
    public Discriminator? Discriminator { get; set; }

    [YamlMember(Alias = "oneOf", DefaultValuesHandling = DefaultValuesHandling.OmitNull)]
    public List<OpenApiSchema>? OneOf { get; set; }

    /// <summary>
    /// System.Text.Json collects unmatched JSON keys here when reading and writes them back as
    /// top-level keys when writing; YamlIgnore keeps them out of YAML entirely.
    /// </summary>
    [JsonExtensionData] [YamlIgnore] public Dictionary<string, object?> AdditionalProperties { get; set; } = new();
}

/// <summary>
/// Both maps start empty, so Schemas is omitted from YAML only while it has no entries.
/// </summary>
public class Components
{
    [YamlMember(Alias = "schemas", DefaultValuesHandling = DefaultValuesHandling.OmitEmptyCollections)]
    public Dictionary<string, OpenApiSchema> Schemas { get; set; } = new();

    [YamlMember(Alias = "responses", DefaultValuesHandling = DefaultValuesHandling.OmitNull | DefaultValuesHandling.OmitEmptyCollections)]
    public Dictionary<string, object> Responses { get; set; } = new();
}

/// <summary>
/// Names the property whose value selects one of the oneOf alternatives; Mapping can tie each such
/// value to a schema reference.
/// </summary>
public class Discriminator
{
    [YamlMember(Alias = "propertyName")]
    public string PropertyName { get; set; } = null!;

    [YamlMember(Alias = "mapping", DefaultValuesHandling = DefaultValuesHandling.OmitNull)]
    public Dictionary<string, string>? Mapping { get; set; }
}

/// <summary>
/// When added to a YamlDotNet serializer, this visitor drops every property whose value is null or
/// an empty collection, regardless of each member's DefaultValuesHandling.
/// </summary>
public class SkipEmptyObjectGraphVisitor : ChainedObjectGraphVisitor
{
    public SkipEmptyObjectGraphVisitor(IObjectGraphVisitor<IEmitter> nextVisitor) : base(nextVisitor)
    {
    }

    public override bool EnterMapping(IPropertyDescriptor key, IObjectDescriptor value, IEmitter context, ObjectSerializer serializer)
    {
        // Skip writing properties that have null value or are empty collections
        if (value.Value == null)
        {
            // Returning false skips both the key and its value.
            return false;
        }

        // Strings are enumerable as characters, so they are excluded here; otherwise an empty
        // string would be dropped like an empty collection.
        if (value.Value is IEnumerable enumerable && value.Value.GetType() != typeof(string))
        {
            // Only the first element is probed, so a non-empty collection is not walked in full.
            var enumerator = enumerable.GetEnumerator();
            if (!enumerator.MoveNext())
            {
                return false;
            }
        }

        // Non-empty values pass to the next visitor in the chain, which writes them.
        return base.EnterMapping(key, value, context, serializer);
    }
}
