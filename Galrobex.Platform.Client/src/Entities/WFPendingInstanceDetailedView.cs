/*
 * Read-only row giving the full picture of one pending work item. It holds the pending instance
 * and state, the workflow instance and node, an optional activity instance, title, description,
 * priority and dates, plus the user, space, organization, activity definition, launch reason and a
 * workflow-deleted flag. It carries every column of WFPendingInstanceForUserView and of
 * WFInstanceWithFallbackView, with the same ProtoMember tags for fields of the same name, so the
 * shared fields line up on the wire.
 */
using System;
using System.ComponentModel.DataAnnotations;
using ProtoBuf;

namespace Galrobex.Platform.Entities
{
    [TableName(Table)]
    [ProtoContract]
    public class WFPendingInstanceDetailedView
    {
        public const string Table = "[Bpm.Workflow].[WFPendingInstanceDetailedView]";

        [ProtoIgnore]
        public const int Title_MaxLength = 256;
        [ProtoIgnore]
        private string Title_Field;

        [ProtoMember(361623811)]
        [Required]
        public required int WFPendingInstanceId { get; set; }

        [ProtoMember(96765630)]
        [Required]
        public required int WFPendingStateId { get; set; }

        [ProtoMember(365591931)]
        [Required]
        public required int WFWorkflowInstanceId { get; set; }

        /// <summary>
        /// Unlike WFInstanceWithFallbackView, this view makes the instance and node ids required,
        /// and the node id is a long.
        /// </summary>
        [ProtoMember(518335013)]
        [Required]
        public required long WFWorkflowNodeId { get; set; }

        [ProtoMember(458011851)]
        public int? WFActivityInstanceId { get; set; }

        [ProtoMember(202418307)]
        [MaxLength(Title_MaxLength)]
        [Required]
        public required string Title
        {
            get => Title_Field;
            set
            {
                // A title over 256 characters keeps its first 256, and null passes through the
                // setter.
                if (value != null && value.Length > Title_MaxLength)
                {
                    Title_Field = value.Substring(0, Title_MaxLength);
                }
                else
                {
                    Title_Field = value;
                }
            }
        }

        [ProtoMember(227870571)]
        public string Description { get; set; }

        [ProtoMember(296654167)]
        [Required]
        public required byte PriorityId { get; set; }

        [ProtoMember(370291947)]
        public DateTime? CreationDate { get; set; }

        [ProtoMember(263810989)]
        public DateTime? DueDate { get; set; }

        [ProtoMember(406809920)]
        [Required]
        public required int UserId { get; set; }

        [ProtoMember(8679597)]
        [Required]
        public required int SpaceId { get; set; }

        [ProtoMember(218162374)]
        [Required]
        public required int WFActivityDefinitionId { get; set; }

        [ProtoMember(532401578)]
        [Required]
        public required int OrganizationId { get; set; }

        [ProtoMember(528822858)]
        [Required]
        public required bool WorkflowDeleted { get; set; }

        /// <summary>
        /// A byte, the same width as WFWorkflowLaunchReason.Id.
        /// </summary>
        [ProtoMember(380499387)]
        [Required]
        public required byte WFWorkflowLaunchReasonId { get; set; }
    }
}
