/*
 * Holds fixed PublicId Guids for three predefined AI users and gathers them in a set.
 */
namespace Galrobex.Platform.EntityModel;

internal class AIUsers
{
    public static class Nyx
    {
        public static readonly Guid PublicId = Guid.Parse("7EB1A223-4E58-46EC-8925-9534B948E7C2");
    }

    public static class Galrobex
    {
        public static readonly Guid PublicId = Guid.Parse("4B82278F-CE8E-4CE7-9104-B582BF6B046C");
    }

    public static class Phaedra
    {
        public static readonly Guid PublicId = Guid.Parse("9331EB27-BE13-4BAD-837A-6C259C3ACA69");
    }

    /// <summary>
    /// A new nested user must be added here too, or PublicIds.Contains will not recognize it.
    /// </summary>
    public static IReadOnlySet<Guid> PublicIds { get; } = new HashSet<Guid>
    {
        AIUsers.Nyx.PublicId,
        AIUsers.Galrobex.PublicId,
        AIUsers.Phaedra.PublicId
    };
}
