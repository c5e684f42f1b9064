/*
 * Serializable snapshot of a conversation transcript: the authors who wrote entries and the
 * entries themselves. Each entry carries common fields, an item type id, and one optional payload
 * field per kind: standard message, assistant response, API call start and API call result.
 * Payloads hold lists of content items, and each content item carries a kind value alongside
 * optional text, image URL or image file content.
 */
using Galrobex.Platform.EntityModel;
using ProtoBuf;

namespace Galrobex.Platform.Inferencing.TranscriptModel;

[ProtoContract]
public class ConversationTranscriptDto
{
    /// <summary>
    /// Lists start empty rather than null, so a deserialized transcript with no authors or entries
    /// still has usable lists.
    /// </summary>
    [ProtoMember(1, IsRequired = true)]
    public IList<TranscriptAuthorDto> Authors { get; set; } = new List<TranscriptAuthorDto>();

    [ProtoMember(2, IsRequired = true)]
    public IList<TranscriptEntryDto> Entries { get; set; } = new List<TranscriptEntryDto>();
}

[ProtoContract]
public class TranscriptEntryDto
{
    [ProtoMember(1, IsRequired = true)]
    public Guid PublicId { get; set; }

    [ProtoMember(2, IsRequired = true)]
    public int SequenceNumber { get; set; }

    [ProtoMember(3, IsRequired = true)]
    public DateTime CreationDateUtc { get; set; }

    /// <summary>
    /// Holds only the author's public id; the author's details are kept in the separate Authors
    /// list.
    /// </summary>
    [ProtoMember(4, IsRequired = true)]
    public Guid AuthorPublicId { get; set; }

    /// <summary>
    /// The enum's values start at 1, so an entry left at its default holds 0, which matches no
    /// member; set this value explicitly.
    /// </summary>
    [ProtoMember(5, IsRequired = true)]
    public TranscriptItemTypeId TranscriptItemTypeId { get; set; }

    [ProtoMember(6, IsRequired = true)]
    public TranscriptVisibilityLevelId TranscriptVisibilityLevelId { get; set; }

    /// <summary>
    /// Payload fields start at number 10, leaving 7 to 9 free. The numbers, not the names, identify
    /// fields on the wire, so they must not be reused or renumbered.
    /// </summary>
    [ProtoMember(10, IsRequired = false)]
    public TranscriptStandardMessageDto? StandardMessage { get; set; }

    [ProtoMember(11, IsRequired = false)]
    public TranscriptAssistantResponseDto? AssistantResponse { get; set; }

    [ProtoMember(12, IsRequired = false)]
    public TranscriptApiCallStartDto? ApiCallStart { get; set; }

    [ProtoMember(13, IsRequired = false)]
    public TranscriptApiCallResultDto? ApiCallResult { get; set; }
}

[ProtoContract]
public class TranscriptStandardMessageDto
{
    [ProtoMember(1, IsRequired = true)]
    public IList<TranscriptContentItemDto> ContentItems { get; set; } = [];
}

[ProtoContract]
public class TranscriptAssistantResponseDto
{
    /// <summary>
    /// Left null when there is no message text; a null value is simply not written.
    /// </summary>
    [ProtoMember(1, IsRequired = false)]
    public string? Message { get; set; }

    [ProtoMember(2, IsRequired = true)]
    public IList<TranscriptAssistantApiCallDto> ApiCalls { get; set; } = [];

    [ProtoMember(3, IsRequired = true)]
    public IList<TranscriptContentItemDto> RawContentItems { get; set; } = [];
}

[ProtoContract]
public class TranscriptAssistantApiCallDto
{
    [ProtoMember(1, IsRequired = false)]
    public string? PluginName { get; set; }

    [ProtoMember(2, IsRequired = false)]
    public string? Endpoint { get; set; }

    [ProtoMember(3, IsRequired = true)]
    public string RequestBodyJson { get; set; } = string.Empty;
}

[ProtoContract]
public class TranscriptApiCallStartDto
{
    [ProtoMember(1, IsRequired = true)]
    public Guid ApiCallPublicId { get; set; }

    [ProtoMember(2, IsRequired = true)]
    public string Message { get; set; } = string.Empty;

    [ProtoMember(3, IsRequired = true)]
    public IList<TranscriptContentItemDto> RawContentItems { get; set; } = [];
}

[ProtoContract]
public class TranscriptApiCallResultDto
{
    [ProtoMember(1, IsRequired = true)]
    public long ApiCallResultId { get; set; }

    /// <summary>
    /// Json and Error are both optional; nothing here stops both from being set or both from being
    /// null.
    /// </summary>
    [ProtoMember(2, IsRequired = false)]
    public string? Json { get; set; }

    [ProtoMember(3, IsRequired = false)]
    public string? Error { get; set; }

    [ProtoMember(4, IsRequired = true)]
    public IList<TranscriptContentItemDto> RawContentItems { get; set; } = [];
}

[ProtoContract]
public class TranscriptAuthorDto
{
    [ProtoMember(1, IsRequired = true)]
    public Guid PublicId { get; set; }

    [ProtoMember(2, IsRequired = true)]
    public string Username { get; set; } = string.Empty;

    /// <summary>
    /// Nullable so that an author with no known user type can be sent; a null value is not written.
    /// </summary>
    [ProtoMember(3, IsRequired = false)]
    public UserTypeId? UserTypeId { get; set; }
}

[ProtoContract]
public class TranscriptContentItemDto
{
    [ProtoMember(1, IsRequired = true)]
    public Guid PublicId { get; set; }

    /// <summary>
    /// Set alongside the matching optional content field. Nothing here enforces that only one of
    /// Text, ImageUrl or ImageFile is present.
    /// </summary>
    [ProtoMember(2, IsRequired = true)]
    public TranscriptContentItemKind ContentItemKind { get; set; }

    [ProtoMember(3, IsRequired = false)]
    public TranscriptTextContentDto? Text { get; set; }

    [ProtoMember(4, IsRequired = false)]
    public TranscriptImageUrlContentDto? ImageUrl { get; set; }

    [ProtoMember(5, IsRequired = false)]
    public TranscriptImageFileContentDto? ImageFile { get; set; }

}

[ProtoContract]
public class TranscriptTextContentDto
{
    [ProtoMember(1, IsRequired = false)]
    public string? Text { get; set; }
}

[ProtoContract]
public class TranscriptImageUrlContentDto
{
    [ProtoMember(1, IsRequired = true)]
    public string Url { get; set; } = string.Empty;

    [ProtoMember(2, IsRequired = true)]
    public TranscriptImageDetailLevel DetailLevel { get; set; }
}

[ProtoContract]
public class TranscriptImageFileContentDto
{
    [ProtoMember(1, IsRequired = true)]
    public string FilePath { get; set; } = string.Empty; // File name or relative path
}
