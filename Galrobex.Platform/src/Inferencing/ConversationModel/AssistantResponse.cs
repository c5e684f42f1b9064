using System.ComponentModel;
using System.Text.Json.Serialization;
using Calcium;
using Galrobex.Inferencing.SchemaGeneration;
using Galrobex.Platform.Inferencing.CompletionModel;

namespace Galrobex.Inferencing.ConversationModel;

public class AssistantResponse
{
    [JsonPropertyName("message")]
    public string? Message { get; set; }

    [JsonPropertyName("apiCalls")]
    public List<ApiCall>? ApiCalls { get; set; }


    // The raw LLM assistant message content (not deserialized cleanly into the above properties).
    // May help make message processing/conversion easier or more accurate.
    [JsonIgnore]
    public string RawContent { get; set; }

    // Used to store the token usage from the inference call that led to saving this AssistantResponse object.
    [JsonIgnore]
    public ReportedTokenUsage TokenUsage { get; set; }
}

public class ApiCall
{
    [JsonPropertyName("plugin")]
    public string PluginName { get; set; }

    // The path to reference the API endpoint.
    [JsonPropertyName("endpoint")]
    public string Endpoint { get; set; }

    [JsonPropertyName("requestBody")]
    public Dictionary<string, object?> RequestBody { get; set; }

    [EditorBrowsable(EditorBrowsableState.Never)]
    [JsonPropertyName("body")]
    public Dictionary<string, object?> SetOnlyBody
    {
        set => RequestBody = value;
    }

    [EditorBrowsable(EditorBrowsableState.Never)]
    [JsonPropertyName("payload")]
    public Dictionary<string, object?> SetOnlyPayload
    {
        set => RequestBody = value;
    }


    [JsonIgnore]
    public Guid PublicId { get; } = Dependency.Resolve<Galrobex.Platform.DataModel.ISequentialGuidGenerator>().NewGuid();
}
