/*
 * Has the same shape as RoleForOperation but serves secrets: a user, a SecretId and a short
 * SecretRoleId. The declared key is UserId and the caller supplies it. HasUnsetPrimaryKey is true
 * exactly when UserId is 0.
 */
using Galrobex.Platform;
using Galrobex.Platform.Entities;
using Galrobex.Shell;
using ProtoBuf;
using System.ComponentModel.DataAnnotations;

namespace Galrobex.Platform.Entities
{
    [TableName("[Bpm.Chat].[RoleForSecret]")]
    [PrimaryKey("UserId", AutoIncrement = false)]
    [ProtoContract]
    public class RoleForSecret : IUnsetPrimaryKeyAware
    {
        public const string Table = "[Bpm.Chat].[RoleForSecret]";

        [Required]
        [ProtoMember(406809920)]
        public required int UserId { get; set; }

        [Required]
        [ProtoMember(241355047)]
        public required int SecretId { get; set; }

        [Required]
        [ProtoMember(266249406)]
        public required short SecretRoleId { get; set; }

        public bool HasUnsetPrimaryKey()
        {
            return UserId == 0;
        }
    }
}
