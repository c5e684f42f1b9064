/*
 * Holds a key/value argument attached to a chat context through ChatContextId. ArgKey is cut to
 * 128 characters and ArgValue to 1024, so long values are shortened without any error. The long Id
 * starts at 0L until it is assigned, which HasUnsetPrimaryKey reports.
 */
using Galrobex.Platform;
using Galrobex.Platform.Entities;
using Galrobex.Shell;
using ProtoBuf;
using System.ComponentModel.DataAnnotations;

namespace Galrobex.Platform.Entities
{
    [TableName("[Bpm.Chat].[ToolContextArgument]")]
    [ProtoContract]
    public class ToolContextArgument : IUnsetPrimaryKeyAware
    {
        public const string Table = "[Bpm.Chat].[ToolContextArgument]";

        [ProtoIgnore]
        public const int ArgKey_MaxLength = 128;
        [ProtoIgnore]
        private string ArgKey_Field;

        [ProtoIgnore]
        public const int ArgValue_MaxLength = 1024;
        [ProtoIgnore]
        private string ArgValue_Field;

        [ProtoMember(24467)]
        public long Id { get; set; }

        [MaxLength(ArgKey_MaxLength)]
        [Required]
        [ProtoMember(370197282)]
        public required string ArgKey
        {
            get => ArgKey_Field;
            // A 200-character key keeps only its first 128 characters.
            set => ArgKey_Field = value != null && value.Length > ArgKey_MaxLength
                ? value.Substring(0, ArgKey_MaxLength)
                : value;
        }

        [MaxLength(ArgValue_MaxLength)]
        [Required]
        [ProtoMember(361073146)]
        public required string ArgValue
        {
            get => ArgValue_Field;
            // Example: a 1500-character value is stored as its first 1024 characters, and the
            // remaining 476 are dropped.
            set => ArgValue_Field = value != null && value.Length > ArgValue_MaxLength
                ? value.Substring(0, ArgValue_MaxLength)
                : value;
        }

        [Required]
        [ProtoMember(310684638)]
        public required long ChatContextId { get; set; }

        public bool HasUnsetPrimaryKey()
        {
            return Id == 0L;
        }
    }
}
