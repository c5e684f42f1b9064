/*
 * Holds a user's public id, which must be set when created, possibly to null.
 */
namespace Galrobex.Platform.IdentityManagement;

class UserIdentifier : IUserIdentifier
{
    public required Guid? PublicId { get; init; }
}
