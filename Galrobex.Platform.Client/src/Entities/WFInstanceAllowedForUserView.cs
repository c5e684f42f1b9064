/*
 * Read-only row linking a user and a space to a workflow node, with the instance and the space
 * qualification optional.
 */
using System.ComponentModel.DataAnnotations;
using ProtoBuf;

namespace Galrobex.Platform.Entities
{
    [TableName(Table)]
    [ProtoContract]
    public class WFInstanceAllowedForUserView
    {
        public const string Table = "[Bpm.Workflow].[WFInstanceAllowedForUserView]";

        [ProtoMember(406809920)]
        [Required]
        public required int UserId { get; set; }

        [ProtoMember(8679597)]
        [Required]
        public required int SpaceId { get; set; }

        [ProtoMember(50791487)]
        public int? SpaceQualificationId { get; set; }

        [ProtoMember(518335013)]
        [Required]
        public required long WFWorkflowNodeId { get; set; }

        /// <summary>
        /// Nullable, so a row can refer to a node without any instance.
        /// </summary>
        [ProtoMember(365591931)]
        public int? WFWorkflowInstanceId { get; set; }
    }
}
