/*
 * Maps one row of the workflow variable table: a named, typed variable tied to an activity
 * definition through WFActivityDefinitionId, with an optional default expression. The name and
 * data-type setters clip their input to 256 characters, matching the MaxLength attributes, so text
 * that is too long is shortened without an error.
 */
using System.ComponentModel.DataAnnotations;
using ProtoBuf;

namespace Galrobex.Platform.Entities
{
    [TableName(Table)]
    [ProtoContract]
    public class WFVariable : IUnsetPrimaryKeyAware
    {
        public const string Table = "[Bpm.Workflow].[WFVariable]";

        [ProtoIgnore]
        public const int VariableName_MaxLength = 256;
        [ProtoIgnore]
        private string VariableName_Field;

        [ProtoIgnore]
        public const int DataType_MaxLength = 256;
        [ProtoIgnore]
        private string DataType_Field;

        [ProtoMember(24467)]
        public int Id { get; set; }

        [ProtoMember(22351074)]
        [MaxLength(VariableName_MaxLength)]
        [Required]
        public required string VariableName
        {
            get => VariableName_Field;
            set
            {
                // A 300-character name keeps only its first 256 characters. Null passes through
                // unchanged, even though the property is marked Required.
                if (value != null && value.Length > VariableName_MaxLength)
                {
                    VariableName_Field = value.Substring(0, VariableName_MaxLength);
                }
                else
                {
                    VariableName_Field = value;
                }
            }
        }

        [ProtoMember(10709826)]
        [MaxLength(DataType_MaxLength)]
        [Required]
        public required string DataType
        {
            get => DataType_Field;
            set
            {
                if (value != null && value.Length > DataType_MaxLength)
                {
                    DataType_Field = value.Substring(0, DataType_MaxLength);
                }
                else
                {
                    DataType_Field = value;
                }
            }
        }

        [ProtoMember(487231330)]
        public string DefaultValueExpression { get; set; }

        /// <summary>
        /// Marked as a result column that is included in automatic selects; nothing in this class
        /// assigns it.
        /// </summary>
        [ResultColumn(IncludeInAutoSelect.Yes)]
        [ProtoMember(223638211)]
        public byte[] Timestamp { get; set; }

        [ProtoMember(218162374)]
        [Required]
        public required int WFActivityDefinitionId { get; set; }

        /// <summary>
        /// Id defaults to 0 for an int, so a variable built without an Id reports an unset key.
        /// </summary>
        public bool HasUnsetPrimaryKey()
        {
            return Id == 0;
        }
    }
}
