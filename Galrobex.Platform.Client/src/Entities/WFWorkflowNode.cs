/*
 * Maps a workflow node row: a long Id, the activity definition it uses and a Deleted flag. Links
 * between nodes are held in WFWorkflowNodeChild.
 */
using System.ComponentModel.DataAnnotations;
using ProtoBuf;

namespace Galrobex.Platform.Entities
{
    [TableName(Table)]
    [ProtoContract]
    public class WFWorkflowNode : IUnsetPrimaryKeyAware
    {
        public const string Table = "[Bpm.Workflow].[WFWorkflowNode]";

        [ProtoMember(24467)]
        public long Id { get; set; }

        [ProtoMember(218162374)]
        [Required]
        public required int WFActivityDefinitionId { get; set; }

        [ProtoMember(350081027)]
        [Required]
        public required bool Deleted { get; set; }

        public bool HasUnsetPrimaryKey()
        {
            // Compares with 0L because Id is a long.
            return Id == 0L;
        }
    }
}
