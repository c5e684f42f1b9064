/*
 * Maps a launched workflow instance: who created it, which definition and root node it belongs to,
 * why it was launched, and its optional dates, title, description and launch instructions. Id is
 * the key checked by HasUnsetPrimaryKey, while PublicId is a separate Guid that the caller must
 * supply. Only Title is clipped, to 256 characters.
 */
using System;
using System.ComponentModel.DataAnnotations;
using ProtoBuf;

namespace Galrobex.Platform.Entities
{
    [TableName(Table)]
    [ProtoContract]
    public class WFWorkflowInstance : IUnsetPrimaryKeyAware
    {
        public const string Table = "[Bpm.Workflow].[WFWorkflowInstance]";

        [ProtoIgnore]
        public const int Title_MaxLength = 256;
        [ProtoIgnore]
        private string Title_Field;

        [ProtoMember(24467)]
        public int Id { get; set; }

        [ProtoMember(52109985)]
        [Required]
        public required Guid PublicId { get; set; }

        [ProtoMember(303896258)]
        [Required]
        public required int CreatorUserId { get; set; }

        [ProtoMember(523190648)]
        [Required]
        public required int WFWorkflowDefinitionId { get; set; }

        [ProtoMember(370291947)]
        public DateTime? CreationDate { get; set; }

        [ProtoMember(263810989)]
        public DateTime? DueDate { get; set; }

        [ProtoMember(249343348)]
        public string LaunchInstructions { get; set; }

        [ProtoMember(202418307)]
        [MaxLength(Title_MaxLength)]
        public string Title
        {
            get => Title_Field;
            set
            {
                // Title is optional, so null is kept as it is. Longer text keeps its first 256
                // characters.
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

        /// <summary>
        /// A long, matching the long Id of WFWorkflowNode, while most other ids here are int.
        /// </summary>
        [ProtoMember(139524008)]
        [Required]
        public required long RootWFWorkflowNodeId { get; set; }

        /// <summary>
        /// A byte, the same width as WFWorkflowLaunchReason.Id.
        /// </summary>
        [ProtoMember(380499387)]
        [Required]
        public required byte WFWorkflowLaunchReasonId { get; set; }

        public bool HasUnsetPrimaryKey()
        {
            return Id == 0;
        }
    }
}
