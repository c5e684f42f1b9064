using Galrobex.Inferencing.ConversationModel;

namespace Galrobex.Platform.Inferencing.CompletionModel;

/// <summary>Provides the ability to issue a request to an LLM endpoint.</summary>
/// <remarks>No settings are required other than the conversation. This is the low-level that takes a request.
/// A higher level feature will filter the settings and provide 'validated'</remarks>
public interface ICompletionClient
{
    /// <summary>Returns application layer response from LLM completion endpoint.</summary>
    Task<ICompletionResponse> SendRequestAsync(IEnumerable<ConversationMessage> messages, ICompletionSettings completionSettings);
}

/// <summary>Exception thrown when a completion client encounters an error.</summary>
public class CompletionClientException : Exception
{
    /// <summary>Constructs a new instance of the <see cref="CompletionClientException"/> class.</summary>
    public CompletionClientException(string message) : base(message)
    {
    }

    /// <summary>Constructs a new instance of the <see cref="CompletionClientException"/> class.</summary>
    public CompletionClientException(string message, Exception ex) : base(message, ex)
    {
    }
}

/// <summary>Exception for bad request (Status code 400.)</summary>
public class BadRequestException : CompletionClientException
{
    /// <summary>Constructs a new instance of the <see cref="BadRequestException"/> class.</summary>
    public BadRequestException(string message) : base(message)
    {
    }

    /// <summary>Constructs a new instance of the <see cref="BadRequestException"/> class.</summary>
    public BadRequestException(string message, Exception ex) : base(message, ex)
    {
    }
}
