/*
 * Describes a message sent to an operation on another instance reached by URL. It adds an access
 * key to the fields of the internal form, and a reply's conversation id can be sent again to
 * resume.
 */
using System;
using System.Text.Json.Serialization;
using Galrobex.Inferencing.SchemaGeneration;

namespace Galrobex.Inferencing.PluginModel.Plugins.OperationRelay;

[GenerateSchema]
public class CallExternalOperationRequest
{
    /// <summary>
    /// The JSON key is operationUrl even though the property is EndpointUrl, so operationUrl is the
    /// name the assistant and the deserializer see.
    /// </summary>
    [SchemaProperty(Required = true, Description = "The URL of the Galrobex instance where the operation resides, and to where the message is sent.")]
    [JsonPropertyName("operationUrl")]
    public required string EndpointUrl { get; set; }

    [SchemaProperty(Required = true, Description = "The Guid of the remote operation to send the message to.")]
    [JsonPropertyName("operationId")]
    public Guid OperationId { get; set; }

    [SchemaProperty(Required = true, Description = "The access key of the operation to send the message to. This may be specified directly or as a secret e.g., <%=Key:FooOperationAccessKey%>")]
    [JsonPropertyName("accessKey")]
    public required string AccessKey { get; set; }

    [SchemaProperty(Description = "If supplied, attempts to continue a previous conversation on the remote system.")]
    [JsonPropertyName("conversationId")]
    public Guid? ConversationId { get; set; }

    /// <summary>
    /// Unlike the internal request, the text goes under the JSON key prompt rather than message.
    /// </summary>
    [SchemaProperty(Required = true, Description = "The text to send to the agent, perhaps asking a question.")]
    [JsonPropertyName("prompt")]
    public required string Prompt { get; set; }
}
