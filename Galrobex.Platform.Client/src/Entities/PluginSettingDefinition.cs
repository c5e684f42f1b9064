/*
 * Describes one setting a plugin exposes: its name, a byte SettingTypeId, an Encrypted flag, a
 * description and an optional Validator string. The string setters cut values to the column
 * limits, 64 for the two names and 128 for Description and Validator, so the in-memory value never
 * exceeds what the columns hold. PluginId ties the definition to its plugin. Id stays 0 until
 * assigned, which HasUnsetPrimaryKey reports.
 */
using Galrobex.Platform;
using Galrobex.Platform.Entities;
using Galrobex.Shell;
using ProtoBuf;
using System;
using System.ComponentModel.DataAnnotations;

namespace Galrobex.Platform.Entities
{
    [TableName("[Bpm.Chat].[PluginSettingDefinition]")]
    [ProtoContract]
    public class PluginSettingDefinition : IUnsetPrimaryKeyAware
    {
        public const string Table = "[Bpm.Chat].[PluginSettingDefinition]";

        [ProtoIgnore]
        public const int SettingName_MaxLength = 64;
        [ProtoIgnore]
        private string SettingName_Field;

        [ProtoIgnore]
        public const int SettingNameLower_MaxLength = 64;
        [ProtoIgnore]
        private string SettingNameLower_Field;

        [ProtoIgnore]
        public const int Description_MaxLength = 128;
        [ProtoIgnore]
        private string Description_Field;

        [ProtoIgnore]
        public const int Validator_MaxLength = 128;
        [ProtoIgnore]
        private string Validator_Field;

        [ProtoMember(24467)]
        public int Id { get; set; }

        [Required]
        [ProtoMember(120116461)]
        public required int PluginId { get; set; }

        [MaxLength(SettingName_MaxLength)]
        [Required]
        [ProtoMember(219404389)]
        public required string SettingName
        {
            get => SettingName_Field;
            // A 70-character name keeps its first 64 characters, and the other 6 are dropped.
            set => SettingName_Field = value != null && value.Length > SettingName_MaxLength
                ? value.Substring(0, SettingName_MaxLength)
                : value;
        }

        /// <summary>
        /// Optional and selected automatically; the setter cuts it to 64 just like SettingName.
        /// </summary>
        [MaxLength(SettingNameLower_MaxLength)]
        [ResultColumn(IncludeInAutoSelect.Yes)]
        [ProtoMember(211484929)]
        public string SettingNameLower
        {
            get => SettingNameLower_Field;
            set => SettingNameLower_Field = value != null && value.Length > SettingNameLower_MaxLength
                ? value.Substring(0, SettingNameLower_MaxLength)
                : value;
        }

        [Required]
        [ProtoMember(52109985)]
        public required Guid PublicId { get; set; }

        /// <summary>
        /// A byte, so the value can range only from 0 to 255.
        /// </summary>
        [Required]
        [ProtoMember(51379600)]
        public required byte SettingTypeId { get; set; }

        [Required]
        [ProtoMember(171672436)]
        public required bool Encrypted { get; set; }

        [MaxLength(Description_MaxLength)]
        [Required]
        [ProtoMember(227870571)]
        public required string Description
        {
            get => Description_Field;
            set => Description_Field = value != null && value.Length > Description_MaxLength
                ? value.Substring(0, Description_MaxLength)
                : value;
        }

        /// <summary>
        /// Neither Required nor `required`, so it may stay null, and a null value is stored as it
        /// is without trimming.
        /// </summary>
        [MaxLength(Validator_MaxLength)]
        [ProtoMember(132470013)]
        public string Validator
        {
            get => Validator_Field;
            set => Validator_Field = value != null && value.Length > Validator_MaxLength
                ? value.Substring(0, Validator_MaxLength)
                : value;
        }

        public bool HasUnsetPrimaryKey()
        {
            return Id == 0;
        }
    }
}
