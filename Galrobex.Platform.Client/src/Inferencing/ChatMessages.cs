/*
 * Defines the user, assistant and system chat messages, plus the API-call details a system message
 * can carry, all serializable with protobuf-net by numbered fields. Each type renders itself the
 * same way for the debugger and for logs. The debugger display asks for the log text at the
 * default log level, and that level's truncation rule is then applied to the text.
 */
using System.Diagnostics;
using Galrobex.Platform.Diagnostics;
using Galrobex.Platform.Logging;
using ProtoBuf;

namespace Galrobex.Platform.Inferencing;

[ProtoContract]
[DebuggerDisplay("{GetDebuggerDisplay(),nq}")]
public class UserMessage : IChatMessage, IDebuggerDisplayable, ILoggable
{
    [ProtoMember(1)]
    public required string Text { get; set; }

    /// <summary>
    /// IsRequired makes protobuf-net write the identifier even when it equals its default value.
    /// </summary>
    [ProtoMember(2, IsRequired = true)]
    public required Guid PublicId { get; set; }

    public string GetDebuggerDisplay()
    {
        return GetLogRepresentation(default);
    }

    public string GetLogRepresentation(Calcium.Logging.LogLevel logLevel)
    {
        // The id and the text are formatted into one string before the level's truncation applies,
        // so the rule acts on both together.
        return logLevel.TruncateForLevel($"MessagePublicId: {PublicId}, {Text}");
    }
}

[ProtoContract]
[DebuggerDisplay("{GetDebuggerDisplay(),nq}")]
public class AssistantMessage : IChatMessage, IDebuggerDisplayable, ILoggable
{
    [ProtoMember(1)]
    public required string Text { get; set; }

    [ProtoMember(2, IsRequired = true)]
    public required Guid PublicId { get; set; }

    public string GetDebuggerDisplay()
    {
        return GetLogRepresentation(default);
    }

    public string GetLogRepresentation(Calcium.Logging.LogLevel logLevel)
    {
        return logLevel.TruncateForLevel($"\"{Text}\", {PublicId}");
    }
}

[ProtoContract]
[DebuggerDisplay("{GetDebuggerDisplay(),nq}")]
public class SystemMessage : IChatMessage, IDebuggerDisplayable, ILoggable
{
    [ProtoMember(1, IsRequired = true)]
    public string Text { get; set; }

    [ProtoMember(2, IsRequired = true)]
    public SystemMessageType? MessageType { get; set; }

    [ProtoMember(3, IsRequired = false)] //Nullable to allow the setting to null
    public ApiCallInfo? ApiCallInfo { get; set; }

    [ProtoMember(4, IsRequired = true)]
    public Guid PublicId { get; set; }

    public string GetDebuggerDisplay()
    {
        return GetLogRepresentation(default);
    }

    public string GetLogRepresentation(Calcium.Logging.LogLevel logLevel)
    {
        return logLevel.TruncateForLevel($"\"{Text}\", {PublicId}");
    }
}

[ProtoContract]
[DebuggerDisplay("{GetDebuggerDisplay(),nq}")]
public class ApiCallInfo : IDebuggerDisplayable, ILoggable
{
    [ProtoMember(1, IsRequired = true)]
    public string PluginName { get; set; }

    [ProtoMember(2, IsRequired = true)]
    public string ApiEndpoint { get; set; }

    /// <summary>
    /// Null leaves the outcome unset, which is distinct from an explicit false.
    /// </summary>
    [ProtoMember(3, IsRequired = false)]
    public bool? Success { get; set; }

    [ProtoMember(4, IsRequired = true)]
    public required Guid PublicId { get; set; }

    public string GetDebuggerDisplay()
    {
        return GetLogRepresentation(default);
    }

    public string GetLogRepresentation(Calcium.Logging.LogLevel logLevel)
    {
        // When Success is null it prints as empty text, because interpolating a null nullable
        // yields an empty string.
        return logLevel.TruncateForLevel($"{PluginName}/{ApiEndpoint}, Success: {Success}, PublicId: {PublicId}");
    }
}
