/*
 * Describes a notification the assistant asks to send: the recipient's id as text, a subject, a
 * body and a correlation number that comes back unchanged in the response.
 */
using System.Text.Json.Serialization;
using Galrobex.Inferencing.SchemaGeneration;

namespace Galrobex.Inferencing.PluginModel.Plugins.Notifier;

[GenerateSchema]
public class SendNotificationRequest
{
    /// <summary>
    /// The id is kept as a string here and is converted into the recipient Guid only when the
    /// notification is built.
    /// </summary>
    [SchemaProperty(
        Required = true,
        Description = """
                      The Guid of the user to send the notification to.
                      """)]
    [JsonPropertyName("userId")]
    public string UserId { get; set; }

    [SchemaProperty(
        Required = true,
        Description = """
                      The subject or title field.
                      """)]
    [JsonPropertyName("subject")]
    public string Subject { get; set; }

    [SchemaProperty(
        Required = true,
        Description = """
                      The main textual content of the message.
                      """)]
    [JsonPropertyName("body")]
    public string Body { get; set; }

    /// <summary>
    /// If correlationId is absent from the JSON, the initializer leaves it at 1. An explicit null
    /// still overwrites it with null.
    /// </summary>
    [SchemaProperty(
        Required = true,
        Description = """
                      This number starts at 1 and can be incremented by 1 by the assistant for each new notification request.
                      This value is returned in the response by the system.
                      It allows the assistant to keep track of multiple requests.
                      """)]
    [JsonPropertyName("correlationId")]
    public int? CorrelationId { get; set; } = 1;
}
