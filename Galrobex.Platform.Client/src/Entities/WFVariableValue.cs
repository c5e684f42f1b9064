/*
 * Maps one stored value of a workflow variable for an activity instance, pairing
 * WFActivityInstanceId with WFVariableId and keeping the value as a string.
 */
using System.ComponentModel.DataAnnotations;
using ProtoBuf;

namespace Galrobex.Platform.Entities
{
    [PrimaryKey("WFActivityInstanceId", AutoIncrement = false)]
    [TableName(Table)]
    [ProtoContract]
    public class WFVariableValue : IUnsetPrimaryKeyAware
    {
        public const string Table = "[Bpm.Workflow].[WFVariableValue]";

        [ProtoMember(458011851)]
        [Required]
        public required int WFActivityInstanceId { get; set; }

        [ProtoMember(1684099)]
        [Required]
        public required int WFVariableId { get; set; }

        [ProtoMember(204019612)]
        public string Value { get; set; }

        /// <summary>
        /// Auto-increment is off, so the caller supplies the key. Until it does, the key is 0 and
        /// reads as unset.
        /// </summary>
        public bool HasUnsetPrimaryKey()
        {
            return WFActivityInstanceId == 0;
        }
    }
}
