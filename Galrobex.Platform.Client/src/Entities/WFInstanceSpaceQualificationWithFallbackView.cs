/*
 * Read-only row giving, for one workflow node, its space plus an optional space qualification and
 * an optional instance.
 */
using System.ComponentModel.DataAnnotations;
using ProtoBuf;

namespace Galrobex.Platform.Entities
{
    [TableName(Table)]
    [ProtoContract]
    public class WFInstanceSpaceQualificationWithFallbackView
    {
        public const string Table = "[Bpm.Workflow].[WFInstanceSpaceQualificationWithFallbackView]";

        [ProtoMember(518335013)]
        [Required]
        public required long WFWorkflowNodeId { get; set; }

        [ProtoMember(8679597)]
        [Required]
        public required int SpaceId { get; set; }

        /// <summary>
        /// Null when the row carries no qualification, so callers must not assume a value.
        /// </summary>
        [ProtoMember(50791487)]
        public int? SpaceQualificationId { get; set; }

        [ProtoMember(365591931)]
        public int? WFWorkflowInstanceId { get; set; }
    }
}
