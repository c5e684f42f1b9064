/*
 * Records the start of an API call in a transcript: a long Id supplied by the caller, the
 * ApiCallId and a Message. The Message setter keeps at most 1024 characters, so a longer text is
 * stored truncated. HasUnsetPrimaryKey treats an Id of 0L as unset.
 */
using Galrobex.Platform;
using Galrobex.Platform.Entities;
using Galrobex.Shell;
using ProtoBuf;
using System.ComponentModel.DataAnnotations;

namespace Galrobex.Platform.Entities
{
    [TableName("[Bpm.Chat].[TranscriptApiCallStart]")]
    [PrimaryKey("Id", AutoIncrement = false)]
    [ProtoContract]
    public class TranscriptApiCallStart : IUnsetPrimaryKeyAware
    {
        public const string Table = "[Bpm.Chat].[TranscriptApiCallStart]";

        [ProtoIgnore]
        public const int Message_MaxLength = 1024;
        [ProtoIgnore]
        private string Message_Field;

        [Required]
        [ProtoMember(24467)]
        public required long Id { get; set; }

        [MaxLength(Message_MaxLength)]
        [Required]
        [ProtoMember(291414008)]
        public required string Message
        {
            get => Message_Field;
            // Example: a 2000-character message is stored as its first 1024 characters, and null
            // passes through.
            set => Message_Field = value != null && value.Length > Message_MaxLength
                ? value.Substring(0, Message_MaxLength)
                : value;
        }

        [Required]
        [ProtoMember(348756094)]
        public required long ApiCallId { get; set; }

        public bool HasUnsetPrimaryKey()
        {
            return Id == 0L;
        }
    }
}
