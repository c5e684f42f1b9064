/*
 * Holds one endpoint of a plugin, linked through PluginId. EndpointName and EndpointNameLower use
 * the same cut-to-length setters as Plugin. Id is left to be filled in later, so
 * HasUnsetPrimaryKey reports a fresh endpoint as unsaved.
 */
using Galrobex.Platform;
using Galrobex.Platform.Entities;
using Galrobex.Shell;
using ProtoBuf;
using System.ComponentModel.DataAnnotations;

namespace Galrobex.Platform.Entities
{
    [TableName("[Bpm.Chat].[PluginEndpoint]")]
    [ProtoContract]
    public class PluginEndpoint : IUnsetPrimaryKeyAware
    {
        public const string Table = "[Bpm.Chat].[PluginEndpoint]";

        [ProtoIgnore]
        public const int EndpointName_MaxLength = 256;
        [ProtoIgnore]
        private string EndpointName_Field;

        [ProtoIgnore]
        public const int EndpointNameLower_MaxLength = 256;
        [ProtoIgnore]
        private string EndpointNameLower_Field;

        [ProtoMember(24467)]
        public int Id { get; set; }

        /// <summary>
        /// Field number 120116461 matches PluginId on the other records, so the wire tag follows
        /// the property name.
        /// </summary>
        [Required]
        [ProtoMember(120116461)]
        public required int PluginId { get; set; }

        [MaxLength(EndpointName_MaxLength)]
        [Required]
        [ProtoMember(81404794)]
        public required string EndpointName
        {
            get => EndpointName_Field;
            // An EndpointName of 260 characters is stored as its first 256; null is kept as null.
            set => EndpointName_Field = value != null && value.Length > EndpointName_MaxLength
                ? value.Substring(0, EndpointName_MaxLength)
                : value;
        }

        /// <summary>
        /// Optional and auto-selected, yet the setter still applies the 256-character limit.
        /// </summary>
        [MaxLength(EndpointNameLower_MaxLength)]
        [ResultColumn(IncludeInAutoSelect.Yes)]
        [ProtoMember(477604300)]
        public string EndpointNameLower
        {
            get => EndpointNameLower_Field;
            set => EndpointNameLower_Field = value != null && value.Length > EndpointNameLower_MaxLength
                ? value.Substring(0, EndpointNameLower_MaxLength)
                : value;
        }

        public bool HasUnsetPrimaryKey()
        {
            return Id == 0;
        }
    }
}
