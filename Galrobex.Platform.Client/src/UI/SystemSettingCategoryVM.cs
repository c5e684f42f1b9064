/*
 * Wraps one CategoryDefinition for binding and exposes its name and public id; the definition is
 * required and fixed at construction.
 */
using Galrobex.Platform.SystemModel;
using Galrobex.Platform.ConfigurationManagement;

namespace Galrobex.Platform.UI;

public class SystemSettingCategoryVM : VMBase
{
    private readonly CategoryDefinition definition;

    public SystemSettingCategoryVM(CategoryDefinition definition)
    {
        this.definition = definition ?? throw new ArgumentNullException(nameof(definition));
    }
    public string CategoryName => definition.Name;
    public Guid CategoryPublicId => definition.PublicId;
}
