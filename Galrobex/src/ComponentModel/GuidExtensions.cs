/*
 * Extension-method forms that pass the Guid and discriminator unchanged to GuidDeriver's static
 * Derive and Reverse.
 */
namespace Galrobex.ComponentModel;

public static class GuidExtensions
{
    public static Guid DeriveFromExisting(this Guid guid, string discriminator)
    {
        return GuidDeriver.Derive(guid, discriminator);
    }

    public static Guid ReverseDerived(this Guid guid, string discriminator)
    {
        return GuidDeriver.Reverse(guid, discriminator);
    }
}
