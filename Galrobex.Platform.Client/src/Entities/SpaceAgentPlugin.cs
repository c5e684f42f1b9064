/*
 * Enables or disables a plugin for a space user. SpaceUserId is the declared key and the caller
 * supplies it rather than having it generated. HasUnsetPrimaryKey is true when SpaceUserId is 0,
 * whatever PluginId holds, and the field numbers of PluginId and Enabled match those on other
 * records.
 */
using Galrobex.Platform;
using Galrobex.Platform.Entities;
using Galrobex.Shell;
using ProtoBuf;
using System.ComponentModel.DataAnnotations;

namespace Galrobex.Platform.Entities
{
    [TableName("[Bpm.Chat].[SpaceAgentPlugin]")]
    [PrimaryKey("SpaceUserId", AutoIncrement = false)]
    [ProtoContract]
    public class SpaceAgentPlugin : IUnsetPrimaryKeyAware
    {
        public const string Table = "[Bpm.Chat].[SpaceAgentPlugin]";

        [Required]
        [ProtoMember(128266843)]
        public required int SpaceUserId { get; set; }

        [Required]
        [ProtoMember(120116461)]
        public required int PluginId { get; set; }

        [Required]
        [ProtoMember(411249453)]
        public required bool Enabled { get; set; }

        public bool HasUnsetPrimaryKey()
        {
            return SpaceUserId == 0;
        }
    }
}
