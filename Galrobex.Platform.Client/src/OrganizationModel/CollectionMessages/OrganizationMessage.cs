/*
 * Wire form of an organization: public id, name and state. Unlike the other messages here it
 * exposes no Id, though its attributes still tie it to OrganizationMemento and a view-model named
 * OrganizationVM.
 */
namespace Galrobex.Platform.OrganizationModel.CollectionMessages;

using Galrobex.ComponentModel;
using Galrobex.Platform.EntityModel.DeliveryModel;
using Galrobex.Platform.Security.PermissionsModel;
using Galrobex.Shell.SourceGeneration;
using ProtoBuf;
using System;

[GenerateMemento(Name = OrganizationMessage.mementoName)]
[GenerateViewModel(ViewModelNamespace = "Galrobex.Platform.UI", BackingType = $"Galrobex.Platform.OrganizationModel.CollectionMessages.{OrganizationMessage.mementoName}", BaseClass = "Galrobex.Platform.UI.ValidatingVMBase", Name = "OrganizationVM")]
[ProtoContract]
public class OrganizationMessage
{
    private const string mementoName = nameof(OrganizationMemento);

    /// <summary>
    /// UserOrganizationMessage uses this value as its own Id.
    /// </summary>
    [ProtoMember(1, IsRequired = true)]
    public required Guid PublicId { get; set; }

    [ProtoMember(2, IsRequired = true)]
    public required string Name { get; set; }

    [ProtoMember(3, IsRequired = true)]
    public required OrganizationStateId StateId { get; set; }
}
