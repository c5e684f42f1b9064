/*
 * Carries the remote agent's text reply and the conversation id. That id can be sent back as
 * conversationId in a later CallExternalOperationRequest to resume the conversation.
 */
using System;
using System.Net.Http.Headers;
using System.Text.Json.Serialization;
using Galrobex.Inferencing.SchemaGeneration;

namespace Galrobex.Inferencing.PluginModel.Plugins.OperationRelay;

[GenerateSchema]
public class CallExternalOperationResponse
{
    [SchemaProperty(Required = true, Description = "The text response from the agent.")]
    [JsonPropertyName("text")]
    public string? Text { get;
        set; }

    [SchemaProperty(Description = "The conversation id to resume with the target agent.")]
    [JsonPropertyName("conversationId")]
    public required Guid ConversationId { get; set; }
}
