/*
 * Holds a token limit entry for a model in an organization and points at a period row through the
 * byte TokenLimitPeriodId. Its long Id is not required at construction, so it starts at 0L, and
 * HasUnsetPrimaryKey treats that value as not yet stored.
 */
using Galrobex.Platform;
using Galrobex.Platform.Entities;
using Galrobex.Shell;
using ProtoBuf;
using System.ComponentModel.DataAnnotations;

namespace Galrobex.Platform.Entities
{
    [TableName("[Bpm.Chat].[TokenLimitForModelInOrganization]")]
    [ProtoContract]
    public class TokenLimitForModelInOrganization : IUnsetPrimaryKeyAware
    {
        public const string Table = "[Bpm.Chat].[TokenLimitForModelInOrganization]";

        [ProtoMember(24467)]
        public long Id { get; set; }

        [Required]
        [ProtoMember(396725914)]
        public required byte TokenLimitPeriodId { get; set; }

        [Required]
        [ProtoMember(383568811)]
        public required int ModelInOrganizationId { get; set; }

        [Required]
        [ProtoMember(411249453)]
        public required bool Enabled { get; set; }

        public bool HasUnsetPrimaryKey()
        {
            return Id == 0L;
        }
    }
}
