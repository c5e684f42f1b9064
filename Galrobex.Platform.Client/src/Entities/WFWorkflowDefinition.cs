/*
 * Maps a workflow definition row keyed by WFActivityDefinitionId. The caller supplies that key
 * because auto-increment is off. The row carries published and deleted flags, an optional publish
 * date, and two display labels whose setters clip them to 256 characters, so text that is too long
 * is shortened rather than rejected.
 */
using System;
using System.ComponentModel.DataAnnotations;
using ProtoBuf;

namespace Galrobex.Platform.Entities
{
    [PrimaryKey("WFActivityDefinitionId", AutoIncrement = false)]
    [TableName(Table)]
    [ProtoContract]
    public class WFWorkflowDefinition : IUnsetPrimaryKeyAware
    {
        public const string Table = "[Bpm.Workflow].[WFWorkflowDefinition]";

        [ProtoIgnore]
        public const int WorkSubjectLabel_MaxLength = 256;
        [ProtoIgnore]
        private string WorkSubjectLabel_Field;

        [ProtoIgnore]
        public const int DetailsLabel_MaxLength = 256;
        [ProtoIgnore]
        private string DetailsLabel_Field;

        /// <summary>
        /// This tag matches the one on WFActivityDefinitionId in the variable and node records, so
        /// the field keeps the same wire number across these types.
        /// </summary>
        [ProtoMember(218162374)]
        [Required]
        public required int WFActivityDefinitionId { get; set; }

        [ProtoMember(5303198)]
        [Required]
        public required bool Published { get; set; }

        /// <summary>
        /// Nullable and independent of Published; the class does not keep the two in step.
        /// </summary>
        [ProtoMember(273918950)]
        public DateTime? PublishedDate { get; set; }

        [ProtoMember(350081027)]
        [Required]
        public required bool Deleted { get; set; }

        [ProtoMember(306173207)]
        [MaxLength(WorkSubjectLabel_MaxLength)]
        [Required]
        public required string WorkSubjectLabel
        {
            get => WorkSubjectLabel_Field;
            set
            {
                // For example, a 260-character label is stored as its first 256 characters, and
                // null is stored as null.
                if (value != null && value.Length > WorkSubjectLabel_MaxLength)
                {
                    WorkSubjectLabel_Field = value.Substring(0, WorkSubjectLabel_MaxLength);
                }
                else
                {
                    WorkSubjectLabel_Field = value;
                }
            }
        }

        [ProtoMember(192651152)]
        [MaxLength(DetailsLabel_MaxLength)]
        [Required]
        public required string DetailsLabel
        {
            get => DetailsLabel_Field;
            set
            {
                if (value != null && value.Length > DetailsLabel_MaxLength)
                {
                    DetailsLabel_Field = value.Substring(0, DetailsLabel_MaxLength);
                }
                else
                {
                    DetailsLabel_Field = value;
                }
            }
        }

        /// <summary>
        /// Zero counts as unset. With auto-increment off, the caller must assign a nonzero key
        /// before this stops returning true.
        /// </summary>
        public bool HasUnsetPrimaryKey()
        {
            return WFActivityDefinitionId == 0;
        }
    }
}
