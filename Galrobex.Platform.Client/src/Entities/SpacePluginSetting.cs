/*
 * Binds a setting definition, a space and a setting by their ids. PluginSettingDefinitionId is the
 * declared key, and the caller supplies it rather than having it generated. HasUnsetPrimaryKey
 * returns true only when that id is 0, and it ignores SpaceId and SettingId.
 */
using Galrobex.Platform;
using Galrobex.Platform.Entities;
using Galrobex.Shell;
using ProtoBuf;
using System.ComponentModel.DataAnnotations;

namespace Galrobex.Platform.Entities
{
    [TableName("[Bpm.Chat].[SpacePluginSetting]")]
    [PrimaryKey("PluginSettingDefinitionId", AutoIncrement = false)]
    [ProtoContract]
    public class SpacePluginSetting : IUnsetPrimaryKeyAware
    {
        public const string Table = "[Bpm.Chat].[SpacePluginSetting]";

        [Required]
        [ProtoMember(314779064)]
        public required int PluginSettingDefinitionId { get; set; }

        [Required]
        [ProtoMember(8679597)]
        public required int SpaceId { get; set; }

        [Required]
        [ProtoMember(81792315)]
        public required int SettingId { get; set; }

        public bool HasUnsetPrimaryKey()
        {
            return PluginSettingDefinitionId == 0;
        }
    }
}
