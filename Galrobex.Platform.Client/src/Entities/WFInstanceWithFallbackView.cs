/*
 * Read-only row presenting a workflow instance with its node and activity instance ids, a required
 * title, an optional description and dates, a priority byte and the activity definition. The three
 * leading ids are nullable, so a row may lack an instance, a node or an activity instance.
 */
using System;
using System.ComponentModel.DataAnnotations;
using ProtoBuf;

namespace Galrobex.Platform.Entities
{
    [TableName(Table)]
    [ProtoContract]
    public class WFInstanceWithFallbackView
    {
        public const string Table = "[Bpm.Workflow].[WFInstanceWithFallbackView]";

        [ProtoIgnore]
        public const int Title_MaxLength = 256;
        [ProtoIgnore]
        private string Title_Field;

        [ProtoMember(365591931)]
        public int? WFWorkflowInstanceId { get; set; }

        [ProtoMember(518335013)]
        public int? WFWorkflowNodeId { get; set; }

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
                // The title is required only when the object is constructed; the setter still
                // accepts null. Longer titles keep their first 256 characters.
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
        /// Its tag and name differ from WFPriorityId in ReadOnlyWFPendingInstanceForUser, so the
        /// two fields do not map to each other on the wire.
        /// </summary>
        [ProtoMember(296654167)]
        [Required]
        public required byte PriorityId { get; set; }

        [ProtoMember(370291947)]
        public DateTime? CreationDate { get; set; }

        [ProtoMember(263810989)]
        public DateTime? DueDate { get; set; }

        [ProtoMember(218162374)]
        [Required]
        public required int WFActivityDefinitionId { get; set; }
    }
}
