/*
 * Carries the Guid that identifies a workspace, behind ISpaceIdentifier.
 */
namespace Galrobex.Platform.SpaceModel;

internal class SpaceIdentifier : ISpaceIdentifier
{
    public required Guid PublicId { get; init; }
}
