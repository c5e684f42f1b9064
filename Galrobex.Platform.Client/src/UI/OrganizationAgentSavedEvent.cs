/*
 * Pairs the id an agent had while unsaved with its saved id.
 */
namespace Galrobex.Platform.UI;

public class OrganizationAgentSavedEvent
{
    public Guid UnsavedId { get; init; }
    public Guid SavedId { get; init; }
}
