/*
 * Links a plugin to a plugin set with an Enabled flag. The key PluginSetId is not
 * auto-incremented, so callers must supply it, and HasUnsetPrimaryKey is true only when they
 * passed 0.
 */
using Galrobex.Platform;
using Galrobex.Platform.Entities;
using Galrobex.Shell;
using ProtoBuf;
using System.ComponentModel.DataAnnotations;

namespace Galrobex.Platform.Entities
{
    [TableName("[Bpm.Chat].[PluginOfPluginSet]")]
    [PrimaryKey("PluginSetId", AutoIncrement = false)]
    [ProtoContract]
    public class PluginOfPluginSet : IUnsetPrimaryKeyAware
    {
        public const string Table = "[Bpm.Chat].[PluginOfPluginSet]";

        [Required]
        [ProtoMember(154001686)]
        public required int PluginSetId { get; set; }

        [Required]
        [ProtoMember(120116461)]
        public required int PluginId { get; set; }

        [Required]
        [ProtoMember(411249453)]
        public required bool Enabled { get; set; }

        public bool HasUnsetPrimaryKey()
        {
            return PluginSetId == 0;
        }
    }
}
