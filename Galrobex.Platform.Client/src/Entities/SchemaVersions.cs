/*
 * Maps a row of the database versioning table, recording that a named script was applied at a
 * given time.
 */
using System;
using System.ComponentModel.DataAnnotations;
using ProtoBuf;

namespace Galrobex.Platform.Entities
{
    [TableName(Table)]
    [ProtoContract]
    public class SchemaVersions : IUnsetPrimaryKeyAware
    {
        public const string Table = "[DatabaseVersioning].[SchemaVersions]";

        /// <summary>
        /// The cap is 255 here, not the 256 used by the workflow records.
        /// </summary>
        [ProtoIgnore]
        public const int ScriptName_MaxLength = 255;
        [ProtoIgnore]
        private string ScriptName_Field;

        [ProtoMember(24467)]
        public int Id { get; set; }

        [ProtoMember(86855027)]
        [MaxLength(ScriptName_MaxLength)]
        [Required]
        public required string ScriptName
        {
            get => ScriptName_Field;
            set
            {
                // A 300-character script name keeps its first 255 characters, so two long names
                // that share that prefix become identical.
                if (value != null && value.Length > ScriptName_MaxLength)
                {
                    ScriptName_Field = value.Substring(0, ScriptName_MaxLength);
                }
                else
                {
                    ScriptName_Field = value;
                }
            }
        }

        [ProtoMember(153866347)]
        [Required]
        public required DateTime Applied { get; set; }

        /// <summary>
        /// Id defaults to 0, so a record built without an Id reports an unset key.
        /// </summary>
        public bool HasUnsetPrimaryKey()
        {
            return Id == 0;
        }
    }
}
