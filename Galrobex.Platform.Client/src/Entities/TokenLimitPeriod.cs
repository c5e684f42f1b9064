/*
 * A lookup row pairing a byte Id with a Literal of at most 32 characters. Id is supplied by the
 * caller and required. HasUnsetPrimaryKey reports 0 as unset, so a row with Id 0 would always look
 * new.
 */
using Galrobex.Platform;
using Galrobex.Platform.Entities;
using Galrobex.Shell;
using ProtoBuf;
using System.ComponentModel.DataAnnotations;

namespace Galrobex.Platform.Entities
{
    [TableName("[Bpm.Chat].[TokenLimitPeriod]")]
    [PrimaryKey("Id", AutoIncrement = false)]
    [ProtoContract]
    public class TokenLimitPeriod : IUnsetPrimaryKeyAware
    {
        public const string Table = "[Bpm.Chat].[TokenLimitPeriod]";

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
            // A 40-character literal keeps only its first 32 characters, and null is stored
            // unchanged.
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
