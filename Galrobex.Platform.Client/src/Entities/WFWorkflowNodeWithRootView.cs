/*
 * Read-only row relating a workflow node to its root node, the root's activity definition and a
 * zero-based depth. Every column is nullable.
 */
using System.ComponentModel.DataAnnotations;
using ProtoBuf;

namespace Galrobex.Platform.Entities
{
    [TableName(Table)]
    [ProtoContract]
    public class WFWorkflowNodeWithRootView
    {
        public const string Table = "[Bpm.Workflow].[WFWorkflowNodeWithRootView]";

        [ProtoMember(518335013)]
        public long? WFWorkflowNodeId { get; set; }

        [ProtoMember(139524008)]
        public long? RootWFWorkflowNodeId { get; set; }

        [ProtoMember(344525002)]
        public int? RootWFActivityDefinitionId { get; set; }

        /// <summary>
        /// Nullable like every column here, so a missing depth must not be read as 0.
        /// </summary>
        [ProtoMember(170321509)]
        public int? DepthZeroBased { get; set; }
    }
}
