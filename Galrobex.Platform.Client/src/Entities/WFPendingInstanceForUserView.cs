/*
 * Read-only row listing a pending work item for a user: the pending instance and state, the
 * workflow instance and node, the space and organization, the launch reason and a workflow-deleted
 * flag. All of its columns are required. WFPendingInstanceDetailedView holds these same columns
 * plus the title, dates, priority and activity fields.
 */
using System.ComponentModel.DataAnnotations;
using ProtoBuf;

namespace Galrobex.Platform.Entities
{
    [TableName(Table)]
    [ProtoContract]
    public class WFPendingInstanceForUserView
    {
        public const string Table = "[Bpm.Workflow].[WFPendingInstanceForUserView]";

        [ProtoMember(406809920)]
        [Required]
        public required int UserId { get; set; }

        [ProtoMember(518335013)]
        [Required]
        public required long WFWorkflowNodeId { get; set; }

        [ProtoMember(365591931)]
        [Required]
        public required int WFWorkflowInstanceId { get; set; }

        [ProtoMember(96765630)]
        [Required]
        public required int WFPendingStateId { get; set; }

        [ProtoMember(361623811)]
        [Required]
        public required int WFPendingInstanceId { get; set; }

        [ProtoMember(8679597)]
        [Required]
        public required int SpaceId { get; set; }

        [ProtoMember(532401578)]
        [Required]
        public required int OrganizationId { get; set; }

        [ProtoMember(528822858)]
        [Required]
        public required bool WorkflowDeleted { get; set; }

        /// <summary>
        /// Byte-typed, like WFWorkflowLaunchReason.Id.
        /// </summary>
        [ProtoMember(380499387)]
        [Required]
        public required byte WFWorkflowLaunchReasonId { get; set; }
    }
}
