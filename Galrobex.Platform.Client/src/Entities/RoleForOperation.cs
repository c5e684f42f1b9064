/*
 * Grants a user a short OperationRoleId on an OperationId. UserId is the declared key and is not
 * auto-incremented, so callers supply it. HasUnsetPrimaryKey checks only whether UserId is 0, and
 * the other two ids play no part in that check.
 */
using Galrobex.Platform;
using Galrobex.Platform.Entities;
using Galrobex.Shell;
using ProtoBuf;
using System.ComponentModel.DataAnnotations;

namespace Galrobex.Platform.Entities
{
    [TableName("[Bpm.Chat].[RoleForOperation]")]
    [PrimaryKey("UserId", AutoIncrement = false)]
    [ProtoContract]
    public class RoleForOperation : IUnsetPrimaryKeyAware
    {
        public const string Table = "[Bpm.Chat].[RoleForOperation]";

        [Required]
        [ProtoMember(406809920)]
        public required int UserId { get; set; }

        [Required]
        [ProtoMember(471508044)]
        public required int OperationId { get; set; }

        [Required]
        [ProtoMember(443728742)]
        public required short OperationRoleId { get; set; }

        public bool HasUnsetPrimaryKey()
        {
            return UserId == 0;
        }
    }
}
