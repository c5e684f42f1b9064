/*
 * A transcript entry for an API call result that points at ApiCallResultId. Its long Id is
 * supplied by the caller and is not auto-incremented. HasUnsetPrimaryKey is true when Id is 0L.
 */
using Galrobex.Platform;
using Galrobex.Platform.Entities;
using Galrobex.Shell;
using ProtoBuf;
using System.ComponentModel.DataAnnotations;

namespace Galrobex.Platform.Entities
{
    [TableName("[Bpm.Chat].[TranscriptApiCallResult]")]
    [PrimaryKey("Id", AutoIncrement = false)]
    [ProtoContract]
    public class TranscriptApiCallResult : IUnsetPrimaryKeyAware
    {
        public const string Table = "[Bpm.Chat].[TranscriptApiCallResult]";

        [Required]
        [ProtoMember(24467)]
        public required long Id { get; set; }

        [Required]
        [ProtoMember(325975231)]
        public required long ApiCallResultId { get; set; }

        public bool HasUnsetPrimaryKey()
        {
            return Id == 0L;
        }
    }
}
