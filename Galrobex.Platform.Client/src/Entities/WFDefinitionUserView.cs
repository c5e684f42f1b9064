/*
 * Read-only row pairing a user with a workflow node, its activity definition, and a space with its
 * qualification. Every column is required, so no field here is nullable.
 */
using System.ComponentModel.DataAnnotations;
using ProtoBuf;

namespace Galrobex.Platform.Entities
{
    [TableName(Table)]
    [ProtoContract]
    public class WFDefinitionUserView
    {
        public const string Table = "[Bpm.Workflow].[WFDefinitionUserView]";

        [ProtoMember(406809920)]
        [Required]
        public required int UserId { get; set; }

        [ProtoMember(518335013)]
        [Required]
        public required long WFWorkflowNodeId { get; set; }

        [ProtoMember(218162374)]
        [Required]
        public required int WFActivityDefinitionId { get; set; }

        [ProtoMember(50791487)]
        [Required]
        public required int SpaceQualificationId { get; set; }

        /// <summary>
        /// Uses the same tag as SpaceId in the other views.
        /// </summary>
        [ProtoMember(8679597)]
        [Required]
        public required int SpaceId { get; set; }
    }
}
