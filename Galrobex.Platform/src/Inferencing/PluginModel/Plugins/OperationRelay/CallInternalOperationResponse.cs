/*
 * Carries the target agent's text reply and a conversation id. A later
 * CallInternalOperationRequest can pass that id back as conversationId to continue the same
 * conversation.
 */
using System;
using System.Net.Http.Headers;
using System.Text.Json.Serialization;
using Galrobex.Inferencing.SchemaGeneration;

namespace Galrobex.Inferencing.PluginModel.Plugins.OperationRelay;

[GenerateSchema]
public class CallInternalOperationResponse
{
    [SchemaProperty(Required = true, Description = "The text response from the agent.")]
    [JsonPropertyName("text")]
    public string? Text { get;
        set; }

    [SchemaProperty(Description = "The conversation id to resume with the target agent.")]
    [JsonPropertyName("conversationId")]
    public required Guid ConversationId { get; set; }
}
