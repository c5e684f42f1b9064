/*
 * Read-only row describing one pending work item as seen by a user. It holds the pending instance
 * and its state, the workflow node and instance, and optional title, description, priority and
 * space or organization states. The pending, node and instance ids are required, while UserId and
 * the descriptive fields may be missing, so callers must handle nulls there.
 */
using System.ComponentModel.DataAnnotations;
using ProtoBuf;

namespace Galrobex.Platform.Entities
{
    [TableName(Table)]
    [ProtoContract]
    public class ReadOnlyWFPendingInstanceForUser
    {
        public const string Table = "[Bpm.Workflow].[ReadOnlyWFPendingInstanceForUser]";

        [ProtoIgnore]
        public const int Title_MaxLength = 256;
        [ProtoIgnore]
        private string Title_Field;

        [ProtoMember(406809920)]
        public int? UserId { get; set; }

        [ProtoMember(361623811)]
        [Required]
        public required int WFPendingInstanceId { get; set; }

        [ProtoMember(96765630)]
        [Required]
        public required int WFPendingStateId { get; set; }

        /// <summary>
        /// A long, matching WFWorkflowNode.Id, and using the same tag as the node id in the other
        /// views.
        /// </summary>
        [ProtoMember(518335013)]
        [Required]
        public required long WFWorkflowNodeId { get; set; }

        [ProtoMember(365591931)]
        [Required]
        public required int WFWorkflowInstanceId { get; set; }

        [ProtoMember(50791487)]
        public int? SpaceQualificationId { get; set; }

        [ProtoMember(202418307)]
        [MaxLength(Title_MaxLength)]
        public string Title
        {
            get => Title_Field;
            set
            {
                // Clips the title to 256 characters, as in the other records, and keeps null.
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

        [ProtoMember(315633577)]
        public byte? WFPriorityId { get; set; }

        [ProtoMember(78801765)]
        public short? SpaceStateId { get; set; }

        [ProtoMember(436532035)]
        public short? OrganizationStateId { get; set; }
    }
}
