/*
 * Wraps a UserOrganizationMemento, exposing the user's role, its read-only ID and a child
 * OrganizationVM built from the memento's Organization. Setting Organization copies the new
 * child's backing memento into the user organization memento, so the two stay linked. RoleId
 * writes straight through to the memento. Replacing BackingModel notifies all properties but
 * leaves the existing child OrganizationVM in place.
 */
using Galrobex.Platform.OrganizationModel.CollectionMessages;
using Galrobex.Platform.Security.PermissionsModel;
using System.Diagnostics.CodeAnalysis;

namespace Galrobex.Platform.UI;

/// <summary>
///     View Model for a user organization
/// </summary>
public class UserOrganizationVM : ValidatingVMBase
{
    private UserOrganizationMemento model;

    /// <summary>
    /// Stays null when the memento has no Organization, despite the non-null annotation.
    /// </summary>
    private OrganizationVM childOrganization = null!;

    [SetsRequiredMembers]
    public UserOrganizationVM(UserOrganizationMemento model)
    {
        this.model = model;
        // A child view model is created only when the memento already has an Organization; both
        // constructors follow the same rule.
        if (model.Organization != null)
        {
            childOrganization = new OrganizationVM(model.Organization);
        }
    }

    [SetsRequiredMembers]
    public UserOrganizationVM(UserOrganizationMemento model, Func<string> titleFunc) : base(titleFunc)
    {
        this.model = model;
        if (model.Organization != null)
        {
            childOrganization = new OrganizationVM(model.Organization);
        }
    }

    /// <summary>
    ///     The backing model for this class
    /// </summary>
    public UserOrganizationMemento BackingModel
    {
        get => model;
        set
        {
            if (model == value)
            {
                return;
            }

            model = value;
            OnPropertyChanged(string.Empty);
        }
    }

    public OrganizationVM Organization
    {
        get => childOrganization;
        set
        {
            if (childOrganization == value)
            {
                return;
            }

            childOrganization = value!;
            // When the new value is null or has no backing memento, the memento's existing
            // Organization is left as it was, yet the change is still raised.
            if (childOrganization is { BackingModel: not null })
            {
                model.Organization = childOrganization.BackingModel;
            }
            OnPropertyChanged(nameof(Organization));
        }
    }

    public OrganizationRoleId RoleId
    {
        get => model.RoleId;
        set
        {
            if (model.RoleId == value)
            {
                return;
            }

            model.RoleId = value;
            OnPropertyChanged(nameof(RoleId));
        }
    }

    /// <summary>
    /// Read-only, so a change of ID can only come through a new BackingModel.
    /// </summary>
    public Guid Id => model.Id;
}
