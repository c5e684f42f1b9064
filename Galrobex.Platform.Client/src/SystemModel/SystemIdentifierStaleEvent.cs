/*
 * Empty event meaning the cached system identifier must be fetched again.
 */
namespace Galrobex.Platform.SystemModel;

public class SystemIdentifierStaleEvent
{
    public SystemIdentifierStaleEvent()
    {
    }
}
