/*
 * Describes a message sent to another operation in the same system: the target operation's Guid,
 * an optional conversation to resume and the message text. JsonPropertyName fixes the camelCase
 * keys the assistant must use.
 */
using System;
using System.Text.Json.Serialization;
using Galrobex.Inferencing.SchemaGeneration;

namespace Galrobex.Inferencing.PluginModel.Plugins.OperationRelay;

[GenerateSchema]
public class CallInternalOperationRequest
{
    [SchemaProperty(Required = true, Description = "The Guid of the operation to send the message to.")]
    [JsonPropertyName("operationId")]
    public Guid OperationId { get; set; }

    [SchemaProperty(Description = "If supplied, attempts to continue a previous conversation on the remote system.")]
    [JsonPropertyName("conversationId")]
    public Guid? ConversationId { get; set; }

    [SchemaProperty(Required = true, Description = "The text to send to the agent, perhaps asking a question.")]
    [JsonPropertyName("message")]
    public required string Message { get; set; }
}
