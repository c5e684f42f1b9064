/*
 * Data holder pairing a category name with its public ID.
 */
namespace Galrobex.Platform.ConfigurationManagement;

public class CategoryDefinition
{
    public string Name { get; set; } = default!;

    public Guid PublicId { get; set; }
}
