/*
 * Reports the outcome text and echoes the request's correlation number, so the assistant can pair
 * each reply with its request.
 */
using System.Text.Json.Serialization;
using Galrobex.Inferencing.SchemaGeneration;

namespace Galrobex.Inferencing.PluginModel.Plugins.Notifier;

[GenerateSchema]
public class SendNotificationResponse
{
    /// <summary>
    /// System.Text.Json uses a public parameterless constructor when one exists, so this one lets
    /// the type be read back from JSON.
    /// </summary>
    public SendNotificationResponse()
    {

    }

    public SendNotificationResponse(int? correlationId, string apiCallResult)
    {
        this.CorrelationId = correlationId;
        this.ApiCallResult = apiCallResult;
    }

    [SchemaProperty(Description = "Indicates the success or failure of the request.", Required = true)]
    [JsonPropertyName("apiCallResult")]
    public string ApiCallResult { get; set; }

    [SchemaProperty(Description = "The value of correlationId that was supplied in the request.", Required = true)]
    [JsonPropertyName("correlationId")]
    public int? CorrelationId { get; set; }
}
