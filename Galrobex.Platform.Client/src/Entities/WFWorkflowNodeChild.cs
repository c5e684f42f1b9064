/*
 * Links a child node to its parent node, with ListIndex giving its position among that parent's
 * children.
 */
using System.ComponentModel.DataAnnotations;
using ProtoBuf;

namespace Galrobex.Platform.Entities
{
    /// <summary>
    /// The key is the child id alone, so each child node has at most one row and therefore one
    /// parent.
    /// </summary>
    [PrimaryKey("ChildWFWorkflowNodeId", AutoIncrement = false)]
    [TableName(Table)]
    [ProtoContract]
    public class WFWorkflowNodeChild : IUnsetPrimaryKeyAware
    {
        public const string Table = "[Bpm.Workflow].[WFWorkflowNodeChild]";

        [ProtoMember(104171860)]
        [Required]
        public required long ChildWFWorkflowNodeId { get; set; }

        [ProtoMember(130555316)]
        [Required]
        public required long ParentWFWorkflowNodeId { get; set; }

        [ProtoMember(534545534)]
        [Required]
        public required int ListIndex { get; set; }

        public bool HasUnsetPrimaryKey()
        {
            return ChildWFWorkflowNodeId == 0L;
        }
    }
}
