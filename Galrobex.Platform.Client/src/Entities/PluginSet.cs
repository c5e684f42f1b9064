/*
 * Holds a plugin set row with only a numeric Id and a required PublicId Guid. Id is not required
 * at construction, so it starts at 0 and HasUnsetPrimaryKey reports true until it is set.
 */
using Galrobex.Platform;
using Galrobex.Platform.Entities;
using Galrobex.Shell;
using ProtoBuf;
using System;
using System.ComponentModel.DataAnnotations;

namespace Galrobex.Platform.Entities
{
    [TableName("[Bpm.Chat].[PluginSet]")]
    [ProtoContract]
    public class PluginSet : IUnsetPrimaryKeyAware
    {
        public const string Table = "[Bpm.Chat].[PluginSet]";

        [ProtoMember(24467)]
        public int Id { get; set; }

        [Required]
        [ProtoMember(52109985)]
        public required Guid PublicId { get; set; }

        public bool HasUnsetPrimaryKey()
        {
            return Id == 0;
        }
    }
}
