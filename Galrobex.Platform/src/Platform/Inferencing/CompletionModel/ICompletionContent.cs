/*
 * Request content that serializes itself and carries extra properties in a name-keyed dictionary.
 */
using Galrobex.Platform.Text.Json.Serialization;

namespace Galrobex.Platform.Inferencing.CompletionModel;

public interface ICompletionContent : ISerializeSelf
{
    Dictionary<string, object?> AdditionalProperties { get; }
}
