/*
 * The public ids of the space and organization the user works in, and of the system, as the
 * container holds them once chosen.
 */
namespace Galrobex.Platform
{
    public interface ISpaceIdentifier
    {
        Guid PublicId { get; }
    }

    public interface IOrganizationIdentifier
    {
        Guid PublicId { get; }
    }
}

namespace Galrobex.Platform.SystemModel
{
    public interface ISystemIdentifier
    {
        Guid PublicId { get; }
    }
}
