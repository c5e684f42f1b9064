/*
 * A lookup row of transcript item kinds that pairs a caller-supplied byte Id with a Literal cut to
 * 32 characters. HasUnsetPrimaryKey treats Id 0 as unset, so a row with Id 0 would always look
 * new.
 */
using Galrobex.Platform;
using Galrobex.Platform.Entities;
using Galrobex.Shell;
using ProtoBuf;
using System.ComponentModel.DataAnnotations;

namespace Galrobex.Platform.Entities
{
    [TableName("[Bpm.Chat].[TranscriptItemType]")]
    [PrimaryKey("Id", AutoIncrement = false)]
    [ProtoContract]
    public class TranscriptItemType : IUnsetPrimaryKeyAware
    {
        public const string Table = "[Bpm.Chat].[TranscriptItemType]";

        [ProtoIgnore]
        public const int Literal_MaxLength = 32;
        [ProtoIgnore]
        private string Literal_Field;

        [Required]
        [ProtoMember(24467)]
        public required byte Id { get; set; }

        [MaxLength(Literal_MaxLength)]
        [Required]
        [ProtoMember(55820447)]
        public required string Literal
        {
            get => Literal_Field;
            // A literal over 32 characters keeps only its first 32, and shorter values and null
            // are stored as given.
            set => Literal_Field = value != null && value.Length > Literal_MaxLength
                ? value.Substring(0, Literal_MaxLength)
                : value;
        }

        public bool HasUnsetPrimaryKey()
        {
            return Id == 0;
        }
    }
}
