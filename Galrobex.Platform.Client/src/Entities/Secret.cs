/*
 * Holds a secret row keyed by EncryptedDataId, which callers supply because the key is not
 * auto-incremented. Description is cut to 128 characters, and PublicId and CreationDate must be
 * set at construction. HasUnsetPrimaryKey is true when EncryptedDataId is 0.
 */
using Galrobex.Platform;
using Galrobex.Platform.Entities;
using Galrobex.Shell;
using ProtoBuf;
using System;
using System.ComponentModel.DataAnnotations;

namespace Galrobex.Platform.Entities
{
    [TableName("[Bpm.Chat].[Secret]")]
    [PrimaryKey("EncryptedDataId", AutoIncrement = false)]
    [ProtoContract]
    public class Secret : IUnsetPrimaryKeyAware
    {
        public const string Table = "[Bpm.Chat].[Secret]";

        [ProtoIgnore]
        public const int Description_MaxLength = 128;
        [ProtoIgnore]
        private string Description_Field;

        [Required]
        [ProtoMember(32186425)]
        public required int EncryptedDataId { get; set; }

        [MaxLength(Description_MaxLength)]
        [Required]
        [ProtoMember(227870571)]
        public required string Description
        {
            get => Description_Field;
            set => Description_Field = value != null && value.Length > Description_MaxLength
                ? value.Substring(0, Description_MaxLength)
                : value;
        }

        [Required]
        [ProtoMember(52109985)]
        public required Guid PublicId { get; set; }

        [Required]
        [ProtoMember(370291947)]
        public required DateTime CreationDate { get; set; }

        public bool HasUnsetPrimaryKey()
        {
            return EncryptedDataId == 0;
        }

        /// <summary>
        /// A PetaPoco result column: query results fill it, but inserts and updates leave it out.
        /// IsRequired makes protobuf-net always write it, as field 1.
        /// </summary>
        [PetaPoco.ResultColumn]
        [ProtoMember(1, IsRequired = true)]
        public string Token { get; set; }

        /// <summary>
        /// Handled like Token: read from the database but never written to it, and always
        /// serialized, as field 2.
        /// </summary>
        [PetaPoco.ResultColumn]
        [ProtoMember(2, IsRequired = true)]
        public string TokenLower { get; set; }
    }
}
