/*
 * Pairs a secret's client Id before saving with its service-assigned identifier.
 */
namespace Galrobex.Platform.UI;

internal class SecretSavedEvent
{
    public Guid UnsavedId { get; init; }
    public Guid SavedId { get; init; }
}
