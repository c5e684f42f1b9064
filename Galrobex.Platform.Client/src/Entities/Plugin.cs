/*
 * Holds one plugin row of [Bpm.Chat].[Plugin] and carries it both to the database and over
 * protobuf. Each string property stores into a private backing field through a setter that cuts
 * the value to its MaxLength constant, so an over-long value is shortened without any error, and
 * null passes through. The constants and backing fields are ProtoIgnore, so only the properties go
 * on the wire, each under a fixed field number. HasUnsetPrimaryKey tells a new record, whose Id is
 * still 0, from a stored one. GetStorableTypeName turns a Type into its full or assembly-qualified
 * name.
 */
using Galrobex.Platform;
using Galrobex.Platform.Entities;
using Galrobex.Shell;
using ProtoBuf;
using System;
using System.ComponentModel.DataAnnotations;

namespace Galrobex.Platform.Entities
{
    [TableName("[Bpm.Chat].[Plugin]")]
    [ProtoContract]
    public class Plugin : IUnsetPrimaryKeyAware
    {
        /// <summary>
        /// Must stay equal to the TableName attribute above; changing one without the other makes
        /// the two names disagree.
        /// </summary>
        public const string Table = "[Bpm.Chat].[Plugin]";

        [ProtoIgnore]
        public const int PluginName_MaxLength = 256;
        [ProtoIgnore]
        private string PluginName_Field;

        [ProtoIgnore]
        public const int PluginNameLower_MaxLength = 256;
        [ProtoIgnore]
        private string PluginNameLower_Field;

        [ProtoIgnore]
        public const int TypeName_MaxLength = 256;
        [ProtoIgnore]
        private string TypeName_Field;

        [ProtoIgnore]
        public const int Description_MaxLength = 128;
        [ProtoIgnore]
        private string Description_Field;

        [ProtoIgnore]
        public const int PluginNameForStringParser_MaxLength = 128;
        [ProtoIgnore]
        private string PluginNameForStringParser_Field;

        /// <summary>
        /// Not `required`, so a new Plugin starts with Id 0 until a key is filled in; field number
        /// 24467 is the one used for Id on the other records too.
        /// </summary>
        [ProtoMember(24467)]
        public int Id { get; set; }

        [MaxLength(PluginName_MaxLength)]
        [Required]
        [ProtoMember(4814812)]
        public required string PluginName
        {
            get => PluginName_Field;
            // Example: a 300-character name is kept as its first 256 characters, while a
            // 256-character name or null is stored unchanged; Length counts UTF-16 chars.
            set => PluginName_Field = value != null && value.Length > PluginName_MaxLength
                ? value.Substring(0, PluginName_MaxLength)
                : value;
        }

        /// <summary>
        /// Has neither Required nor the `required` modifier, unlike PluginName, so initializers may
        /// leave it out; it is still cut to 256 and is included when the record is selected
        /// automatically.
        /// </summary>
        [MaxLength(PluginNameLower_MaxLength)]
        [ResultColumn(IncludeInAutoSelect.Yes)]
        [ProtoMember(98852913)]
        public string PluginNameLower
        {
            get => PluginNameLower_Field;
            set => PluginNameLower_Field = value != null && value.Length > PluginNameLower_MaxLength
                ? value.Substring(0, PluginNameLower_MaxLength)
                : value;
        }

        [MaxLength(TypeName_MaxLength)]
        [Required]
        [ProtoMember(229486110)]
        public required string TypeName
        {
            get => TypeName_Field;
            set => TypeName_Field = value != null && value.Length > TypeName_MaxLength
                ? value.Substring(0, TypeName_MaxLength)
                : value;
        }

        /// <summary>
        /// The `required` modifier forces every initializer to set this Guid; field number 52109985
        /// matches PublicId on the other records.
        /// </summary>
        [Required]
        [ProtoMember(52109985)]
        public required Guid PublicId { get; set; }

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

        [MaxLength(PluginNameForStringParser_MaxLength)]
        [Required]
        [ProtoMember(17591915)]
        public required string PluginNameForStringParser
        {
            get => PluginNameForStringParser_Field;
            set => PluginNameForStringParser_Field = value != null && value.Length > PluginNameForStringParser_MaxLength
                ? value.Substring(0, PluginNameForStringParser_MaxLength)
                : value;
        }

        /// <summary>
        /// Id is the only property not set at construction, so 0 here means no key has been
        /// assigned yet.
        /// </summary>
        public bool HasUnsetPrimaryKey()
        {
            return Id == 0;
        }

        /// <summary>
        /// Returns AssemblyQualifiedName when assemblyQualified is true, else FullName, and a null
        /// pluginType throws; an assembly-qualified name longer than 256 characters would be
        /// shortened once assigned to TypeName.
        /// </summary>
        public static string GetStorableTypeName(Type pluginType, bool assemblyQualified)
        {
            return assemblyQualified ? pluginType.AssemblyQualifiedName : pluginType.FullName;
        }
    }
}
