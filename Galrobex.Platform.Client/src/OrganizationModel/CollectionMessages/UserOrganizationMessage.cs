/*
 * Pairs an organization with a user's role in it, and is tied by its attributes to
 * UserOrganizationMemento and a view-model named UserOrganizationVM.
 */
namespace Galrobex.Platform.OrganizationModel.CollectionMessages;

using Galrobex.ComponentModel;
using Galrobex.Platform.EntityModel.DeliveryModel;
using Galrobex.Platform.Security.PermissionsModel;
using Galrobex.Shell.SourceGeneration;
using ProtoBuf;
using System;

[GenerateMemento(Name = UserOrganizationMessage.mementoName)]
[GenerateViewModel(ViewModelNamespace = "Galrobex.Platform.UI", BackingType = $"Galrobex.Platform.OrganizationModel.CollectionMessages.{UserOrganizationMessage.mementoName}", BaseClass = "Galrobex.Platform.UI.ValidatingVMBase", Name = "UserOrganizationVM")]
[ProtoContract]
public class UserOrganizationMessage
    : IEntity<Guid>
{
    private const string mementoName = nameof(UserOrganizationMemento);

    [ProtoMember(1, IsRequired = true)]
    public required OrganizationMessage Organization { get; set; }

    [ProtoMember(2, IsRequired = true)]
    public required OrganizationRoleId RoleId { get; set; }

    /// <summary>
    /// Identity is the nested organization's public id, so reading Id requires Organization to be
    /// set; it is not serialized.
    /// </summary>
    [ProtoIgnore]
    public Guid Id => Organization.PublicId;
}
