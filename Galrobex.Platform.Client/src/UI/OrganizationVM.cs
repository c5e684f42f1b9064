/*
 * Exposes an OrganizationMemento's public ID, name and state to bindings. Each setter writes
 * straight into the memento and raises a change notification only when the value actually differs.
 * Replacing the whole memento through BackingModel raises one notification with an empty property
 * name, which tells listeners that every property may have changed.
 */
using Galrobex.Platform.OrganizationModel;
using Galrobex.Platform.OrganizationModel.CollectionMessages;
using System.Diagnostics.CodeAnalysis;

namespace Galrobex.Platform.UI;

/// <summary>
///     View Model for a organization
/// </summary>
public class OrganizationVM : ValidatingVMBase
{
    /// <summary>
    /// Shared with every property: all getters and setters read and write this memento directly, so
    /// edits are visible to anyone else holding it.
    /// </summary>
    private OrganizationMemento model;

    [SetsRequiredMembers]
    public OrganizationVM(OrganizationMemento model)
    {
        this.model = model;
    }

    /// <summary>
    /// Same as the one-argument constructor, but also passes the title function to the base view
    /// model.
    /// </summary>
    [SetsRequiredMembers]
    public OrganizationVM(OrganizationMemento model, Func<string> titleFunc) : base(titleFunc)
    {
        this.model = model;
    }

    /// <summary>
    ///     The backing organization model for this view model
    /// </summary>
    public OrganizationMemento BackingModel
    {
        get => model;
        set
        {
            // Reference or equality check on the memento; assigning the same instance raises no
            // notification.
            if (model == value)
            {
                return;
            }

            model = value;
            OnPropertyChanged(string.Empty);
        }
    }

    /// <summary>
    ///     The organization Public ID
    /// </summary>
    public Guid PublicId
    {
        get => model.PublicId;
        set
        {
            if (model.PublicId == value)
            {
                return;
            }

            model.PublicId = value;
            OnPropertyChanged(nameof(PublicId));
        }
    }

    /// <summary>
    ///     The organization name
    /// </summary>
    public string Name
    {
        get => model.Name;
        set
        {
            if (model.Name == value)
            {
                return;
            }

            model.Name = value;
            OnPropertyChanged(nameof(Name));
        }
    }

    /// <summary>
    ///     The state of the organization
    /// </summary>
    public OrganizationStateId StateId
    {
        get => model.StateId;
        set
        {
            if (model.StateId == value)
            {
                return;
            }

            model.StateId = value;
            OnPropertyChanged(nameof(StateId));
        }
    }
}
