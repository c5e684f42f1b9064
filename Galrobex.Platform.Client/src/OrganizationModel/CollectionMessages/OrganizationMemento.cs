/*
 * Snapshot of an organization's id, name and state; the constructor copies them from a message and
 * SetState writes them back to the message it is given.
 */
namespace Galrobex.Platform.OrganizationModel.CollectionMessages;

using Galrobex.ComponentModel;
using Galrobex.Platform.Security.PermissionsModel;
using Galrobex.Shell.SourceGeneration;
using System;

public class OrganizationMemento : IMemento<OrganizationMessage>
{
    public OrganizationMemento(OrganizationMessage model)
    {
        ArgumentNullException.ThrowIfNull(model);

        PublicId = model.PublicId;
        Name = model.Name;
        StateId = model.StateId;
    }

    public Guid PublicId { get; set; }

    public string Name { get; set; }

    public OrganizationStateId StateId { get; set; }

    public virtual void SetState(OrganizationMessage model)
    {
        // PublicId is restored too, so SetState can change which organization a message refers to.
        model.PublicId = PublicId;
        model.Name = Name;
        model.StateId = StateId;
    }
}
