/*
 * Snapshot of a user-organization pairing that holds a nested OrganizationMemento, so organization
 * fields are captured and restored through that memento while the role is copied directly.
 */
namespace Galrobex.Platform.OrganizationModel.CollectionMessages;

using Galrobex.ComponentModel;
using Galrobex.Platform.Security.PermissionsModel;
using Galrobex.Shell.SourceGeneration;
using System;

public class UserOrganizationMemento : IMemento<UserOrganizationMessage>
{
    private OrganizationMemento organization;

    public UserOrganizationMemento(UserOrganizationMessage model)
    {
        ArgumentNullException.ThrowIfNull(model);

        RoleId = model.RoleId;
        Id = model.Id;
        // A missing organization leaves the nested memento null.
        if (model.Organization is not null)
            organization = new OrganizationMemento(model.Organization);
    }

    public OrganizationMemento Organization
    {
        get => organization;
        set
        {
            if (organization != value)
            {
                organization = value;
            }
        }
    }

    public OrganizationRoleId RoleId { get; set; }

    public Guid Id { get; }

    public virtual void SetState(UserOrganizationMessage model)
    {
        // Organization fields are written into the model's existing organization object in place;
        // if either side is null that part is skipped and only RoleId is restored.
        if (organization is not null)
            {
                var @this = model.Organization;
                if (@this is not null)
                {
                    organization.SetState(@this);
                }
            }
        model.RoleId = RoleId;
    }
}
