/*
 * An assistant response entry in a transcript, keyed by a long Id that the caller supplies.
 * Message is optional and has no length cap, unlike the Message of TranscriptApiCallStart, which
 * uses the same field number.
 */
using Galrobex.Platform;
using Galrobex.Platform.Entities;
using Galrobex.Shell;
using ProtoBuf;
using System.ComponentModel.DataAnnotations;

namespace Galrobex.Platform.Entities
{
    [TableName("[Bpm.Chat].[TranscriptAssistantResponse]")]
    [PrimaryKey("Id", AutoIncrement = false)]
    [ProtoContract]
    public class TranscriptAssistantResponse : IUnsetPrimaryKeyAware
    {
        public const string Table = "[Bpm.Chat].[TranscriptAssistantResponse]";

        [Required]
        [ProtoMember(24467)]
        public required long Id { get; set; }

        [ProtoMember(291414008)]
        public string Message { get; set; }

        public bool HasUnsetPrimaryKey()
        {
            return Id == 0L;
        }
    }
}
