/*
 * Maps the small lookup table of workflow launch reasons. Each reason has a caller-assigned byte
 * key and a literal of at most 32 characters. The file also adds a byte conversion for
 * NotificationCategoryId.
 */
using System.ComponentModel.DataAnnotations;
using ProtoBuf;
using Galrobex.Platform.NotificationModel;

namespace Galrobex.Platform.Entities
{
    [PrimaryKey("Id", AutoIncrement = false)]
    [TableName(Table)]
    [ProtoContract]
    public class WFWorkflowLaunchReason : IUnsetPrimaryKeyAware
    {
        public const string Table = "[Bpm.Workflow].[WFWorkflowLaunchReason]";

        [ProtoIgnore]
        public const int Literal_MaxLength = 32;
        [ProtoIgnore]
        private string Literal_Field;

        [ProtoMember(24467)]
        [Required]
        public required byte Id { get; set; }

        [ProtoMember(55820447)]
        [MaxLength(Literal_MaxLength)]
        [Required]
        public required string Literal
        {
            get => Literal_Field;
            set
            {
                // The cap here is 32, so a 40-character literal keeps its first 32 characters.
                if (value != null && value.Length > Literal_MaxLength)
                {
                    Literal_Field = value.Substring(0, Literal_MaxLength);
                }
                else
                {
                    Literal_Field = value;
                }
            }
        }

        /// <summary>
        /// Any reason whose Id is 0 reports an unset key.
        /// </summary>
        public bool HasUnsetPrimaryKey()
        {
            return Id == 0;
        }
    }

    public static class NotificationCategoryIdExtensions
    {
        /// <summary>
        /// Returns the numeric value of the enum member as a byte, by a plain cast.
        /// </summary>
        public static byte ToDatabaseId(this NotificationCategoryId value)
        {
            return (byte) value;
        }
    }

}
