/*
 * Describes one agent operation as sent over the wire: its identifiers, name, instructions and the
 * environment it runs in. The attributes tie it to OperationMemento as its editable snapshot and
 * to a view-model named OperationVM built on ValidatingVMBase.
 */
namespace Galrobex.Platform.OperationsModel.CollectionMessages;

using Galrobex.ComponentModel;
using Galrobex.Platform.EntityModel.DeliveryModel;
using Galrobex.Platform.EntityModel.Entities;
using Galrobex.Shell.SourceGeneration;
using ProtoBuf;
using System;

[GenerateMemento(Name = OperationMessage.mementoName)]
[GenerateViewModel(ViewModelNamespace = "Galrobex.Platform.UI", BackingType = $"Galrobex.Platform.OperationsModel.CollectionMessages.{OperationMessage.mementoName}", BaseClass = "Galrobex.Platform.UI.ValidatingVMBase", Name = "OperationVM")]
[ProtoContract]
public class OperationMessage : IEntity<Guid>
{
    /// <summary>
    /// Referenced through nameof so the attributes stay in step if OperationMemento is renamed.
    /// </summary>
    private const string mementoName = nameof(OperationMemento);

    [ProtoMember(1, IsRequired = true)]
    public required Guid ExternalId { get; set; }

    [ProtoMember(2, IsRequired = true)]
    public required Guid AccessKey1 { get; set; }

    [ProtoMember(3, IsRequired = true)]
    public required Guid AccessKey2 { get; set; } 

    [ProtoMember(4, IsRequired = true)]
    public required string OperationName { get; set; }

    [ProtoMember(5, IsRequired = true)]
    public required Guid OperationPublicId { get; set; }

    [ProtoMember(6, IsRequired = true)]
    public required Guid AgentPublicId { get; set; }

    [ProtoMember(7, IsRequired = true)]
    public required string Instructions { get; set; }

    [ProtoMember(8, IsRequired = true)]
    public required OperationEnvironmentMessage OperationEnvironment { get; set; }

    /// <summary>
    /// Entity identity is the operation's public id; it is not serialized, since it is derived from
    /// field 5.
    /// </summary>
    [ProtoIgnore]
    public Guid Id => OperationPublicId;
}
