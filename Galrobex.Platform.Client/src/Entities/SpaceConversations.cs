/*
 * Ties a conversation to a space by SpaceId and ConversationId. SpaceId is the declared key, and
 * the caller must set it because it is not auto-incremented. HasUnsetPrimaryKey checks only
 * whether SpaceId is 0.
 */
using Galrobex.Platform;
using Galrobex.Platform.Entities;
using Galrobex.Shell;
using ProtoBuf;
using System.ComponentModel.DataAnnotations;

namespace Galrobex.Platform.Entities
{
    [TableName("[Bpm.Chat].[SpaceConversations]")]
    [PrimaryKey("SpaceId", AutoIncrement = false)]
    [ProtoContract]
    public class SpaceConversations : IUnsetPrimaryKeyAware
    {
        public const string Table = "[Bpm.Chat].[SpaceConversations]";

        [Required]
        [ProtoMember(8679597)]
        public required int SpaceId { get; set; }

        [Required]
        [ProtoMember(320219385)]
        public required int ConversationId { get; set; }

        public bool HasUnsetPrimaryKey()
        {
            return SpaceId == 0;
        }
    }
}
