/*
 * Read-only row tying a workflow instance and node to a user, a space and a space qualification.
 * All of these are required here, unlike WFInstanceAllowedForUserView, where the instance and the
 * qualification are nullable.
 */
using System.ComponentModel.DataAnnotations;
using ProtoBuf;

namespace Galrobex.Platform.Entities
{
    [TableName(Table)]
    [ProtoContract]
    public class WFInstanceUserView
    {
        public const string Table = "[Bpm.Workflow].[WFInstanceUserView]";

        /// <summary>
        /// protobuf-net serializes members by tag, so the order in which members are declared does
        /// not change the wire format.
        /// </summary>
        [ProtoMember(365591931)]
        [Required]
        public required int WFWorkflowInstanceId { get; set; }

        [ProtoMember(518335013)]
        [Required]
        public required long WFWorkflowNodeId { get; set; }

        [ProtoMember(50791487)]
        [Required]
        public required int SpaceQualificationId { get; set; }

        [ProtoMember(406809920)]
        [Required]
        public required int UserId { get; set; }

        [ProtoMember(8679597)]
        [Required]
        public required int SpaceId { get; set; }
    }
}
