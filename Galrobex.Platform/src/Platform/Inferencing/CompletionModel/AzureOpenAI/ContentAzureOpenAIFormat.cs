/*
 * Request body for a chat completion that carries the conversation messages and the temperature as
 * JSON properties. Serialization goes through a DelegatedSerializer, which is given the caller's
 * serializer.
 */
using Galrobex.Inferencing.ConversationModel;
using Galrobex.Platform.Text.Json;
using Galrobex.Platform.Text.Json.Serialization;
using System;
using System.Collections.Generic;
using System.Text.Json.Serialization;

namespace Galrobex.Platform.Inferencing.CompletionModel.AzureOpenAI;

public class ContentAzureOpenAIFormat : ICompletionContent, ISerializeSelf
{
    #region Serialized Properties

    [JsonPropertyName("temperature")]
    public float Temperature { get; set; }

    /// <summary>
    /// JsonExtensionData collects JSON properties that match no other member on deserialization,
    /// and writes them back out as top-level properties on serialization.
    /// </summary>
    [JsonExtensionData]
    public Dictionary<string, object> AdditionalProperties { get; } = new();

    #endregion

    #region Serialized Collections

    [JsonPropertyName("messages")]
    public List<ConversationMessage> Messages { get; } = new();
    #endregion
    #region Constructors
    public ContentAzureOpenAIFormat() { }

    public ContentAzureOpenAIFormat(
        IEnumerable<ConversationMessage> messages,
        CompletionSettingsAzureOpenAIFormat settings)
    {
        // Messages are copied into the list, and a null sequence throws before settings are
        // checked.
        this.Messages.AddRange(messages ?? throw new ArgumentNullException(nameof(messages)));
        ArgumentNullException.ThrowIfNull(settings, nameof(settings));

        this.Temperature = settings.Temperature;
    }

    #endregion

    string ISerializeSelf.Serialize(IJsonSerializer serializer)
    {
        return this.delegatedSerializer.Serialize<ContentAzureOpenAIFormat>(
            this, serializer, true);
    }

    private readonly DelegatedSerializer delegatedSerializer = new();
}
