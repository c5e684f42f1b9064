/*
 * Generic descriptor classes, keyed by a role type, hold the catalogue data and also implement
 * non-generic interfaces. Those interface members convert the typed data: permissions and roles
 * are rebuilt on each access, while categories pass through unchanged.
 */
using System.Collections.Generic;
using System.Linq;
using Galrobex.Platform.Security;
namespace Galrobex.Platform.Security.PermissionsModel
{
  public class SectionDescriptor<TRole> : ISectionDescriptor
  {
    public string Name { get; set; } = null!;
    IEnumerable<ICategoryDescriptor> ISectionDescriptor.Categories => Categories;
    public IEnumerable<CategoryDescriptor<TRole>> Categories { get; set; } = null!;
    public string ResourcePrefix { get; set; } = null!;
    public string RoleIdShortName => typeof(TRole).Name;
  }

  public class CategoryDescriptor<TRole> : ICategoryDescriptor
  {
    public string Name { get; set; } = null!;
    public string GuidStringId { get; set; } = null!;
    /// <summary>
    /// Builds a new list on every call, so adding to or removing from the returned list leaves
    /// Permissions unchanged.
    /// </summary>
    List<IPermissionDescriptor> ICategoryDescriptor.Permissions => new List<IPermissionDescriptor>(Permissions);
    public List<PermissionDescriptor<TRole>> Permissions { get; set; } = new List<PermissionDescriptor<TRole>>();
  }

  public class PermissionDescriptor<TRole> : IPermissionDescriptor
  {
    public string GuidStringId { get; set; } = null!;
    public string Name { get; set; } = null!;
    public string Description { get; set; } = null!;
    public bool DefaultAllowedValue { get; set; } = false;

    /// <summary>
    /// Rebuilds an object-keyed dictionary on each access. Later edits to Roles appear in the next
    /// call, but edits to the result never reach Roles.
    /// </summary>
    IDictionary<object, bool> IPermissionDescriptor.Roles => Roles.ToDictionary(kvp => (object)kvp.Key!, kvp => kvp.Value);
    public IDictionary<TRole, bool> Roles { get; }

    public PermissionDescriptor(string guidStringId, string name, string description, bool defaultAllowedValue, IPermissionCollectionProvider<TRole> provider)
    {
      GuidStringId = guidStringId;
      Name = name;
      Description = description;
      DefaultAllowedValue = defaultAllowedValue;

      if (provider is null)
      {
        throw new System.ArgumentNullException(nameof(provider));
      }

      // Stores whatever dictionary the provider returns. For the Inline providers that is their
      // own private field, so the two are one object.
      Roles = provider.PermissionDictionary;
    }
  }
}
