/*
 * A transcript entry for an API call made during an assistant response, linked by
 * TranscriptAssistantResponseId. PluginName and Endpoint are optional but cut to 256 characters,
 * while RequestBodyJson has no limit in its setter. Id starts at 0L until it is assigned, which
 * HasUnsetPrimaryKey reports.
 */
using Galrobex.Platform;
using Galrobex.Platform.Entities;
using Galrobex.Shell;
using ProtoBuf;
using System.ComponentModel.DataAnnotations;

namespace Galrobex.Platform.Entities
{
    [TableName("[Bpm.Chat].[TranscriptAssistantApiCall]")]
    [ProtoContract]
    public class TranscriptAssistantApiCall : IUnsetPrimaryKeyAware
    {
        public const string Table = "[Bpm.Chat].[TranscriptAssistantApiCall]";

        [ProtoIgnore]
        public const int PluginName_MaxLength = 256;
        [ProtoIgnore]
        private string PluginName_Field;

        [ProtoIgnore]
        public const int Endpoint_MaxLength = 256;
        [ProtoIgnore]
        private string Endpoint_Field;

        [ProtoMember(24467)]
        public long Id { get; set; }

        /// <summary>
        /// Uses the same field number as Plugin.PluginName but, unlike it, is neither Required nor
        /// `required`, so it may stay null.
        /// </summary>
        [MaxLength(PluginName_MaxLength)]
        [ProtoMember(4814812)]
        public string PluginName
        {
            get => PluginName_Field;
            set => PluginName_Field = value != null && value.Length > PluginName_MaxLength
                ? value.Substring(0, PluginName_MaxLength)
                : value;
        }

        [MaxLength(Endpoint_MaxLength)]
        [ProtoMember(499612370)]
        public string Endpoint
        {
            get => Endpoint_Field;
            set => Endpoint_Field = value != null && value.Length > Endpoint_MaxLength
                ? value.Substring(0, Endpoint_MaxLength)
                : value;
        }

        /// <summary>
        /// A plain auto-property with no truncation, so the whole body is kept at any length.
        /// </summary>
        [Required]
        [ProtoMember(142014531)]
        public required string RequestBodyJson { get; set; }

        [Required]
        [ProtoMember(387225168)]
        public required long TranscriptAssistantResponseId { get; set; }

        public bool HasUnsetPrimaryKey()
        {
            return Id == 0L;
        }
    }
}
