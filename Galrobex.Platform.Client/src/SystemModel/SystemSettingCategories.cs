/*
 * Defines the fixed set of setting categories, each a static CategoryDefinition with a name and a
 * constant Guid. Categories indexes them by that Guid so a category can be looked up from a stored
 * or received PublicId. Because the Guids are fixed values, changing one breaks lookups of
 * anything already keyed by the old value.
 */
using Galrobex.Platform.ConfigurationManagement;
namespace Galrobex.Platform.SystemModel;

public class SystemSettingCategories
{
    public static CategoryDefinition GeneralCategory { get; } = new()
    {
        Name = "General",
        PublicId = Guid.Parse("0f0ec2cd-5240-4371-a28a-fc4d27ea57ac")
    };


    public static CategoryDefinition IsolatedStorageCategory { get; } = new()
    {
        Name = "IsolatedStorage",
        PublicId = Guid.Parse("216324e6-1380-47da-8cea-3647c82ab151")
    };

    public static CategoryDefinition EmailCategory { get; } = new()
    {
        Name = "Email",
        PublicId = Guid.Parse("f20d10d1-1cb5-4636-bc92-69ec8eceb91d")
    };

    public static CategoryDefinition EventCategory { get; } = new()
    {
        Name = "Event",
        PublicId = Guid.Parse("f4c2467b-71c8-45b4-909d-18962d6b6654")
    };

    public static CategoryDefinition OrganizationCategory { get; } = new()
    {
        Name = "Organization",
        PublicId = Guid.Parse("c01a6624-dac6-4a71-8fa1-33cc7ee36716")
    };

    public static CategoryDefinition ApplicationCategory { get; } = new()
    {
        Name = "Application",
        PublicId = Guid.Parse("6bac41a7-631f-479a-bbe2-cb003a9209f6")
    };

    public static CategoryDefinition InferencingCategory { get; } = new()
    {
        Name = "Inferencing",
        PublicId = Guid.Parse("6587766d-4f57-405b-b1b4-e2eee388f662")
    };

    public static CategoryDefinition WorkflowCategory { get; } = new()
    {
        Name = "Workflow",
        PublicId = Guid.Parse("a4e940b2-5183-4d0b-823e-1c22bb9385f1")
    };

    /// <summary>
    /// Static property initializers run in textual order, so the categories above already exist
    /// when this dictionary is built. The collection initializer calls Add, so two categories
    /// sharing a PublicId would throw while the type initializes. A new category must also be added
    /// here to be found by Guid.
    /// </summary>
    public static Dictionary<Guid, CategoryDefinition> Categories { get; } = new()
    {
        { GeneralCategory.PublicId, GeneralCategory },
        { IsolatedStorageCategory.PublicId, IsolatedStorageCategory },
        { EmailCategory.PublicId, EmailCategory },
        { EventCategory.PublicId, EventCategory },
        { OrganizationCategory.PublicId, OrganizationCategory },
        { ApplicationCategory.PublicId, ApplicationCategory },
        { InferencingCategory.PublicId, InferencingCategory },
        { WorkflowCategory.PublicId, WorkflowCategory }
    };
}
