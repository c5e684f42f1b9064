/*
 * ISystemIdentifier holding the system's public ID, fixed at creation.
 */
namespace Galrobex.Platform.SystemModel;

internal class SystemIdentifier : ISystemIdentifier
{
    public required Guid PublicId { get; init; }
}
