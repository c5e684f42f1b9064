/*
 * Read-only projection that joins a node, an instance and a definition with a title and an extra
 * text column named Expr1. It has no key and no HasUnsetPrimaryKey, and every id is nullable, so a
 * row may lack any of them.
 */
using System.ComponentModel.DataAnnotations;
using ProtoBuf;

namespace Galrobex.Platform.Entities
{
    [TableName(Table)]
    [ProtoContract]
    public class ReadOnlyWFInstanceDetail
    {
        public const string Table = "[Bpm.Workflow].[ReadOnlyWFInstanceDetail]";

        [ProtoIgnore]
        public const int Title_MaxLength = 256;
        [ProtoIgnore]
        private string Title_Field;

        [ProtoMember(518335013)]
        public int? WFWorkflowNodeId { get; set; }

        [ProtoMember(365591931)]
        public int? WFWorkflowInstanceId { get; set; }

        [ProtoMember(523190648)]
        public int? WFWorkflowDefinitionId { get; set; }

        [ProtoMember(202418307)]
        [MaxLength(Title_MaxLength)]
        public string Title
        {
            get => Title_Field;
            set
            {
                // A value over 256 characters is cut to its first 256 when assigned, and this
                // includes values read from the view.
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

        [ProtoMember(189008647)]
        public string Expr1 { get; set; }
    }
}
